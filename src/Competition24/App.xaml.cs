/*
 * Sets up the application. The constructor hooks the global exception handler, turns on the
 * frame-rate counter when a debugger is attached, loads the markup, then builds the root frame.
 * The root frame is created at once but becomes the visible root only after its first navigation
 * completes, through a one-shot Navigated handler that removes itself. Navigation failures and
 * unhandled exceptions break into the debugger only when one is attached, and this code does
 * nothing else with them.
 */
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;


namespace Competition24
{
    public partial class App : Application
    {
        /// <summary>
        /// 提供对电话应用程序的根框架的轻松访问。
        /// </summary>
        /// <returns>电话应用程序的根框架。</returns>
        public PhoneApplicationFrame RootFrame { get; private set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public App()
        {
            // 全局处理未捕获的异常。
            UnhandledException += Application_UnhandledException;

            // 调试时显示图形分析信息。
            if (Debugger.IsAttached)
            {
                // 显示当前帧率计数器。
                Application.Current.Host.Settings.EnableFrameRateCounter = true;
            }

            // 标准 Silverlight 初始化
            InitializeComponent();

            // 特定于电话的初始化
            InitializePhoneApplication();
        }

        // 应用程序启动(例如，从“开始”菜单启动)时执行的代码
        // 此代码在重新激活应用程序时不执行
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
        }

        // 应用程序激活(被置于前台)时执行的代码
        // 此代码在首次启动应用程序时不执行
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
        }

        // 应用程序停用(发送到后台)时执行的代码
        // 此代码在应用程序关闭时将不执行
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        // 应用程序关闭(例如，用户点击“后退”)时执行的代码
        // 此代码在停用应用程序时不执行
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        // 导航失败时执行的代码
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            // Without an attached debugger the failure gets no handling in this method.
            if (Debugger.IsAttached)
            {
                 // 导航已失败；中断到调试器
                 Debugger.Break();
            }
        }

        // 出现未处理的异常时执行的代码
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // The exception is never marked handled here, so this method has no effect when no
            // debugger is attached.
            if (Debugger.IsAttached)
            {
                // 出现未处理的异常；中断到调试器
                Debugger.Break();
            }
        }

        // 初始化电话应用程序的根框架。
        private void InitializePhoneApplication()
        {
            // The flag turns a second call into a no-op, so the frame and its handlers are set up
            // at most once.
            if (phoneApplicationInitialized)
                return;

            // 创建要用作应用程序的导航上下文的框架。
            RootFrame = new PhoneApplicationFrame();
            // The frame stays off screen until its first page has navigated in;
            // CompleteInitializePhoneApplication then installs it.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // 处理导航失败
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            // 确保我们未再次初始化
            phoneApplicationInitialized = true;
        }

        // 完成初始化电话应用程序的根框架。
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // 将此解析设置为我们应用程序的根视觉效果
            if (RootVisual != RootFrame)
            {
                // The comparison keeps RootVisual from being assigned again when it already points
                // at the frame.
                RootVisual = RootFrame;
            }

            // 删除此处理程序，因为已不再需要
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #region 电话应用程序初始化

        // 避免双重初始化
        private bool phoneApplicationInitialized = false;

        #endregion
    }
}

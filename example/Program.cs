using System;
using Competition24;
using Microsoft.Phone;

namespace Example
{
    /// <summary>
    /// The host's part: makes the app and hands its frame and start page to the console phone.
    /// </summary>
    class Program
    {
        static void Main()
        {
            App app = new App();
            ConsolePhone.Run(app.RootFrame, new Uri("/MainPage.xaml", UriKind.Relative), Console.In, Console.Out);
        }
    }
}

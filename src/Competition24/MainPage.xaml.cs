/*
 * Collects the game settings before play. Four buttons set the player count, a numeric text box
 * built in code sets the round count, and the start button passes both values to the game page in
 * its query string. An about button opens the about page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using WPNumericTextBox.Controls;




namespace Competition24
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// Created and placed in the constructor, after InitializeComponent has made ContentPanel
        /// available.
        /// </summary>
        private NumericTextBox RoundNoTextBox;
        // 构造函数
        public MainPage()
        {
            InitializeComponent();


            RoundNoTextBox = new NumericTextBox();
            RoundNoTextBox.Height = 86;
            RoundNoTextBox.Width = 172;
            RoundNoTextBox.Margin = new System.Windows.Thickness(0, 276, 6, 0);
            RoundNoTextBox.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            RoundNoTextBox.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            RoundNoTextBox.Name = "RoundNoTextBox";
            // The initial text is set before the TextChanged handler is attached, so roundNo
            // depends on its own default of 10 to match it.
            RoundNoTextBox.Text = "10";
            RoundNoTextBox.TextAlignment = TextAlignment.Center;
            RoundNoTextBox.FontSize = 36;
            RoundNoTextBox.TextChanged += new TextChangedEventHandler(RoundNoTextBox_TextChanged);
            ContentPanel.Children.Add(RoundNoTextBox);
        }
        private int playerNo = 2;
        private int roundNo = 10;

        private void StartButton_Click(object sender, RoutedEventArgs e)
        {
            // GamePage reads these two values; if they are missing, it falls back to its own
            // defaults of two players and ten rounds.
            NavigationService.Navigate(new Uri("/GamePage.xaml?playerNo=" + playerNo + "&roundNo=" + roundNo, UriKind.RelativeOrAbsolute));

        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            PlayerNoTextBlock.Text = "1";
            playerNo = 1;
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            PlayerNoTextBlock.Text = "2";
            playerNo = 2;
        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
            PlayerNoTextBlock.Text = "3";
            playerNo = 3;
        }

        private void button4_Click(object sender, RoutedEventArgs e)
        {
            PlayerNoTextBlock.Text = "4";
            playerNo = 4;
        }

        private void RoundNoTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            int parsed;
            // A number beyond Int32 range, like an empty field, leaves roundNo at its last value.
            if (int.TryParse(RoundNoTextBox.Text.Trim(), out parsed))
            {
                // Every parsed value is kept, including 0, which makes the game end after its
                // first round.
                roundNo = parsed;
            }

        }

        private void AboutButton_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/AboutPage.xaml", UriKind.RelativeOrAbsolute));

        }


    }
}

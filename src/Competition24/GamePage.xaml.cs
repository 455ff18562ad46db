/*
 * Runs a round-based scoring game for one to four players. On first arrival it reads the player
 * and round counts from the query string, shows one button and score line per player, and deals
 * four random card images. Each button press asks whether that player answered correctly and adds
 * a point on OK. It then advances the shared round counter through addOneRound, which either deals
 * a new hand or, after the last round, opens the summary page with every score in its query
 * string. The isStarted and isFinish flags keep a returning visit from restarting a running game
 * or replaying a finished one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Windows.Media.Imaging;

namespace Competition24
{
    public partial class GamePage : PhoneApplicationPage
    {
        // 构造函数
        public GamePage()
        {
            InitializeComponent();
        }

        private int playerNo = 2;
        private int totalRoundNo = 10;
        /// <summary>
        /// The round counter starts at 1 and goes up once per button press; the game ends when it
        /// passes totalRoundNo.
        /// </summary>
        private int currentRoundNo = 1;
        private int player1Score = 0;
        private int player2Score = 0;
        private int player3Score = 0;
        private int player4Score = 0;
        /// <summary>
        /// halfWidth is each player button's default width; fullWidth is applied to the buttons
        /// that are widened when there are fewer players.
        /// </summary>
        private int halfWidth = 239;
        private int fullWidth = 480;
        /// <summary>
        /// isFinish is set once the summary page is opened; isStarted is set on first arrival so
        /// that later arrivals keep the running game.
        /// </summary>
        private bool isFinish = false;
        private bool isStarted = false;

        /// <summary>
        /// Returns every control to its four-player state and zeroes all scores and the round
        /// counter, so the switch in OnNavigatedTo only has to collapse and widen controls.
        /// </summary>
        private void resetButtons()
        {
            LayoutRoot.Visibility = Visibility.Visible;
            button1.Width = halfWidth;
            button2.Width = halfWidth;
            button3.Width = halfWidth;
            button4.Width = halfWidth;

            button1.Visibility = Visibility.Visible;
            button2.Visibility = Visibility.Visible;
            button3.Visibility = Visibility.Visible;
            button4.Visibility = Visibility.Visible;

            PlayerTextBlock1.Visibility = Visibility.Visible;
            PlayerTextBlock2.Visibility = Visibility.Visible;
            PlayerTextBlock3.Visibility = Visibility.Visible;
            PlayerTextBlock4.Visibility = Visibility.Visible;

            player1Score = 0;
            player2Score = 0;
            player3Score = 0;
            player4Score = 0;

            currentRoundNo = 1;
        }

        private void hideAll()
        {
            // Collapsing the whole layout keeps the finished board hidden if the page is shown
            // again on its way back.
            LayoutRoot.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The first arrival on this page starts a fresh game from the query string; a return, as
        /// from another app, keeps the game under way.
        /// </summary>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Once a game has finished, arriving here again goes straight back before any other
            // navigation handling runs.
            if (isFinish == true)
            {
                this.NavigationService.GoBack();
                return;
            }
            base.OnNavigatedTo(e);
            if (isStarted == true)
                return;
            isStarted = true;
            string playerNoInput, roundNoInput;

            // Both keys must be present for either one to be used; otherwise the defaults of two
            // players and ten rounds remain.
            if (NavigationContext.QueryString.TryGetValue("playerNo", out playerNoInput) && NavigationContext.QueryString.TryGetValue("roundNo", out roundNoInput))
            {
                playerNo = int.Parse(playerNoInput);
                totalRoundNo = int.Parse(roundNoInput);
            }
            resetButtons();
            StatusTextBlock.Text = "当前为第" + currentRoundNo + "局，总共"+totalRoundNo+"局";
            // Two players get both buttons at fullWidth; three widen only button1; four keep every
            // button at halfWidth. Any other count matches no case and leaves all four visible.
            switch (playerNo)
            {
                case 1:
                    {
                        button2.Visibility = Visibility.Collapsed;
                        button3.Visibility = Visibility.Collapsed;
                        button4.Visibility = Visibility.Collapsed;
                        PlayerTextBlock2.Visibility = Visibility.Collapsed;
                        PlayerTextBlock3.Visibility = Visibility.Collapsed;
                        PlayerTextBlock4.Visibility = Visibility.Collapsed;
                        button1.Width = fullWidth;
                        break;
                    }
                case 2:
                    {
                        button3.Visibility = Visibility.Collapsed;
                        button4.Visibility = Visibility.Collapsed;
                        PlayerTextBlock3.Visibility = Visibility.Collapsed;
                        PlayerTextBlock4.Visibility = Visibility.Collapsed;
                        button1.Width = fullWidth;
                        button2.Width = fullWidth;
                        break;
                    }
                case 3:
                    {
                        button4.Visibility = Visibility.Collapsed;
                        PlayerTextBlock4.Visibility = Visibility.Collapsed;
                        button1.Width = fullWidth;
                        break;
                    }
                case 4:
                    {
                        break;
                    }

            }

            randomCards();

        }

        private void randomCards()
        {
            int[] cards = { 4, 6, 1, 1 };
            // Each card is drawn from 1 to 13 inclusive, because the upper bound of Next is
            // exclusive. The card value names the image file, so a 7 loads Images/7.png.
            Random random = new Random(DateTime.Now.Millisecond);
            for (int i = 0; i < cards.Length; i++)
            {
                cards[i] = random.Next(1, 14);
            }

            image1.Source = new BitmapImage(new Uri("/Competition24;component/Images/" + cards[0] + ".png", UriKind.Relative));
            image2.Source = new BitmapImage(new Uri("/Competition24;component/Images/" + cards[1] + ".png", UriKind.Relative));
            image3.Source = new BitmapImage(new Uri("/Competition24;component/Images/" + cards[2] + ".png", UriKind.Relative));
            image4.Source = new BitmapImage(new Uri("/Competition24;component/Images/" + cards[3] + ".png", UriKind.Relative));
        }

        private void addOneRound()
        {
            // With totalRoundNo 10, the tenth press moves the counter from 10 to 11, which passes
            // the total and ends the game. With 0 rounds, the first press already ends it.
            currentRoundNo++;
            if (currentRoundNo > totalRoundNo)
            {
                // Only an OK result ends the game. With any other result the counter stays past
                // the total, and the next press shows this message again.
                if (MessageBox.Show("火拼结束！") == MessageBoxResult.OK)
                {
                    isFinish=true;
                    hideAll();
                    this.NavigationService.Navigate(new Uri("/SummaryPage.xaml?playerNo=" + playerNo + "&roundNo=" + totalRoundNo + "&player1=" + player1Score + "&player2=" + player2Score + "&player3=" + player3Score + "&player4=" + player4Score, UriKind.RelativeOrAbsolute));
                }

            }
            else
            {
                StatusTextBlock.Text = "当前为第" + currentRoundNo + "局，总共"+totalRoundNo+"局";
                randomCards();
            }

        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("是否回答正确？", "报出你的解法", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                player1Score++;
                PlayerTextBlock1.Text = "玩家一解出  " + (player1Score) + "  题";
            }
            // The round advances whether or not the answer was confirmed; only the point depends
            // on choosing OK.
            addOneRound();

        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("是否回答正确？", "报出你的解法", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                player2Score++;
                PlayerTextBlock2.Text = "玩家二解出  " + (player2Score) + "  题";
            }
            addOneRound();

        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("是否回答正确？", "报出你的解法", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                player3Score++;
                PlayerTextBlock3.Text = "玩家三解出  " + (player3Score) + "  题";
            }
            addOneRound();

        }

        private void button4_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("是否回答正确？", "报出你的解法", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                player4Score++;
                PlayerTextBlock4.Text = "玩家四解出  " + (player4Score) + "  题";
            }
            addOneRound();
        }
    }
}

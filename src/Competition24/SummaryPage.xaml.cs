/*
 * Shows the end-of-game result. It reads the player count, round count and four scores from the
 * query string, finds the highest score among the active players and lists every player who
 * reached it. It then writes each score as a fraction of the rounds and hides the lines for
 * players beyond the count.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace Competition24
{
    public partial class SummaryPage : PhoneApplicationPage
    {
        // 构造函数
        public SummaryPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Defaults of two players, ten rounds and all-zero scores remain whenever any of the six
        /// query keys is missing.
        /// </summary>
        int playerNo = 2;
        int totalRoundNo = 10;
        int[] playerScores = new int[4];
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {

            base.OnNavigatedTo(e);
            string playerNoInput, roundNoInput, player1, player2, player3, player4;

            if (NavigationContext.QueryString.TryGetValue("playerNo", out playerNoInput)
                && NavigationContext.QueryString.TryGetValue("roundNo", out roundNoInput)
                && NavigationContext.QueryString.TryGetValue("player1", out player1)
                && NavigationContext.QueryString.TryGetValue("player2", out player2)
                && NavigationContext.QueryString.TryGetValue("player3", out player3)
                && NavigationContext.QueryString.TryGetValue("player4", out player4))
            {
                playerNo = int.Parse(playerNoInput);
                totalRoundNo = int.Parse(roundNoInput);
                playerScores[0] = int.Parse(player1);
                playerScores[1] = int.Parse(player2);
                playerScores[2] = int.Parse(player3);
                playerScores[3] = int.Parse(player4);
            }
            // The first player holding the highest score becomes winnerNo; scores 3, 5, 5 for
            // three players give winnerNo 1 and maxScore 5.
            int winnerNo = 0, maxScore = 0;
            for (int i = 0; i < playerNo;i++ )
            {
                if (playerScores[i] > maxScore)
                {
                    maxScore = playerScores[i];
                    winnerNo = i;
                }
            }
            string winnerStr = (winnerNo + 1) + "";
            // The second pass appends every other player tied at maxScore, so 3, 5, 5 yields 2、3.
            // With all scores 0, every active player is listed, because maxScore stays 0 and
            // winnerNo stays at player one.
            for (int i = 0; i < playerNo; i++)
            {
                if (playerScores[i] == maxScore && i!=winnerNo)
                {
                    winnerStr = winnerStr + "、"+(i+1);
                }
            }
            WinnerTextBlock.Text = winnerStr;
            // All four lines are filled, including those of inactive players, before the switch
            // below collapses the unused ones.
            PlayerTextBlock1.Text = "玩家一：" + playerScores[0] + "/" + totalRoundNo;
            PlayerTextBlock2.Text = "玩家二：" + playerScores[1] + "/" + totalRoundNo;
            PlayerTextBlock3.Text = "玩家三：" + playerScores[2] + "/" + totalRoundNo;
            PlayerTextBlock4.Text = "玩家四：" + playerScores[3] + "/" + totalRoundNo;
            // A count outside 1 to 4 matches no case and leaves all four lines visible.
            switch (playerNo)
            {
                case 1:
                    {
                        PlayerTextBlock2.Visibility = Visibility.Collapsed;
                        PlayerTextBlock3.Visibility = Visibility.Collapsed;
                        PlayerTextBlock4.Visibility = Visibility.Collapsed;
                        break;
                    }
                case 2:
                    {
                    
                        PlayerTextBlock3.Visibility = Visibility.Collapsed;
                        PlayerTextBlock4.Visibility = Visibility.Collapsed;
                        break;
                    }
                case 3:
                    {
                    
                        PlayerTextBlock4.Visibility = Visibility.Collapsed;
                        break;
                    }
                case 4:
                    {
                        break;
                    }

            }

        }
    }
}

/*
 * Plays the app end to end through ConsolePhone, as the example host does, and checks the screens
 * it prints. Each test builds a new App, which becomes Application.Current. Play feeds the
 * commands as lines of one reader and keeps every printed screen in one string. Screen picks out
 * the last screen showing a given page, and the assertions match printed element lines such as
 * "TextBlock Name: text". A few tests call the frame directly, relying on the stub showing a page
 * before Navigate returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone;
using Microsoft.Phone.Shell;
using Xunit;

// The app and the phone are one process-wide Application.Current.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Competition24.Tests
{
    /// <summary>
    /// Plays the app on the console phone as the example starts it, and reads the screens it
    /// prints.
    /// </summary>
    public class PhoneTests
    {
        /// <summary>
        /// xUnit makes a new class instance for each test, so each test gets a new App, which
        /// replaces the Application.Current that the phone reads.
        /// </summary>
        private readonly App app = new App();
        private string output;

        private void Play(params string[] commands)
        {
            StringWriter writer = new StringWriter();
            // Run stops when ReadLine returns null after the last command, so Play() with no
            // commands only launches and prints the start screen.
            ConsolePhone.Run(app.RootFrame, new Uri("/MainPage.xaml", UriKind.Relative), new StringReader(string.Join("\n", commands)), writer);
            output = writer.ToString();
        }

        /// <summary>
        /// The last screen printed that shows the page.
        /// </summary>
        private string Screen(string page)
        {
            // A page with no Name prints as its bare type name on its own line, which the newlines
            // match; Last throws when no screen shows the page, failing the test.
            return output.Split("----").Last(screen => screen.Contains("\n" + page + "\n"));
        }

        [Fact]
        public void StartShowsMainPageWithTheFrameAsRootVisual()
        {
            Play();
            Assert.Same(app.RootFrame, Application.Current.RootVisual);
            Assert.Contains("TextBlock PlayerNoTextBlock: 2", Screen("MainPage"));
        }

        [Theory]
        [InlineData(1, "480")]
        [InlineData(2, "480 480")]
        [InlineData(3, "480 239 239")]
        [InlineData(4, "239 239 239 239")]
        public void PlayerCountReachesTheGameLayout(int players, string widths)
        {
            // For 3 players the game screen lists button widths 480, 239, 239 in screen order; the
            // regex counts only buttons named button plus one digit that show text.
            Play("tap button" + players, "tap StartButton");
            Assert.Contains("PlayerNoTextBlock: " + players, Screen("MainPage"));
            string game = Screen("GamePage");
            Assert.Equal(widths, string.Join(" ", Regex.Matches(game, @"Button button\d: .* \(width (\d+)\)").Select(match => match.Groups[1].Value)));
            Assert.Equal(players, Regex.Matches(game, "PlayerTextBlock").Count);
        }

        [Fact]
        public void StartDealsFourCardsThatAreResourcesOfTheApp()
        {
            Play("tap StartButton");
            string game = Screen("GamePage");
            Assert.Contains("StatusTextBlock: 当前为第1局，总共10局", game);
            MatchCollection cards = Regex.Matches(game, @"Image image\d: /Competition24;component/(Images/(\d+)\.png)");
            Assert.Equal(4, cards.Count);
            foreach (Match card in cards)
            {
                Assert.InRange(int.Parse(card.Groups[2].Value), 1, 13);
                Assert.NotNull(typeof(App).Assembly.GetManifestResourceStream(card.Groups[1].Value));
            }
        }

        [Fact]
        public void RoundsFieldDropsLettersAndKeepsItsLastNumberWhenEmptied()
        {
            // The rounds field starts at 10, as the 1099999999 test bears out: two Backs leave 1
            // and then nothing, and the x is not appended, so the field prints empty while the
            // game keeps 1 round.
            Play("type RoundNoTextBox <<x", "tap StartButton");
            Assert.Contains("RoundNoTextBox: \n", output);
            Assert.Contains("StatusTextBlock: 当前为第1局，总共1局", Screen("GamePage"));
        }

        [Fact]
        public void OkScoresTheTappedPlayerAndCancelScoresNobodyAndASwitchKeepsTheGame()
        {
            // ok and cancel are not commands; each answers the message box opened by the tap
            // before it. The switch shows the same page instance again, and with the default two
            // players button3 is absent, so its tap is refused.
            Play("tap StartButton", "tap button2", "ok", "switch", "tap button1", "cancel", "tap button3");
            Assert.Contains("[报出你的解法] 是否回答正确？ (ok/cancel)", output);
            Assert.Contains("not on the screen: button3", output);
            string game = Screen("GamePage");
            Assert.Contains("PlayerTextBlock1: 玩家一解出  0  题", game);
            Assert.Contains("PlayerTextBlock2: 玩家二解出  1  题", game);
            Assert.Contains("StatusTextBlock: 当前为第3局，总共10局", game);
        }

        [Fact]
        public void LastAnswerOpensTheSummaryAndBackPassesTheGameToMainPage()
        {
            bool closed = false;
            ((PhoneApplicationService)app.ApplicationLifetimeObjects[0]).Closing += (sender, e) => closed = true;
            // With 2 rounds, player 2 scores in round one and nobody in round two; the last ok
            // answers the end-of-game box. The first back shows MainPage, and the second finds an
            // empty back stack, so the phone closes the app and raises Closing.
            Play("type RoundNoTextBox <<2", "tap StartButton", "tap button2", "ok", "tap button1", "cancel", "ok", "back", "back");
            Assert.Contains("[] 火拼结束！ (ok)", output);
            string summary = Screen("SummaryPage");
            Assert.Contains("WinnerTextBlock: 2\nTextBlock PlayerTextBlock1: 玩家一：0/2\nTextBlock PlayerTextBlock2: 玩家二：1/2\n", summary);
            Assert.DoesNotContain("PlayerTextBlock3", summary);
            Assert.Contains("\nMainPage\n", output.Split("----").Last());
            Assert.EndsWith("app closed\n", output);
            Assert.True(closed);
        }

        /// <summary>
        /// The winners are the players in the game with the highest score, lowest number first.
        /// </summary>
        [Theory]
        [InlineData(3, "3&player2=5&player3=5&player4=0", "2、3")]
        [InlineData(3, "0&player2=0&player3=0&player4=0", "1、2、3")]
        [InlineData(2, "1&player2=0&player3=0&player4=9", "1")]
        public void SummaryNamesTheWinners(int players, string scores, string winners)
        {
            // The scores string starts with player1's value, so the first row gives 3, 5, 5, 0;
            // only the first 3 players count, and the top score 5 is shared by players 2 and 3.
            app.RootFrame.Navigate(new Uri("/SummaryPage.xaml?playerNo=" + players + "&roundNo=10&player1=" + scores, UriKind.Relative));
            Assert.Equal(winners, ((TextBlock)((SummaryPage)app.RootFrame.Content).FindName("WinnerTextBlock")).Text);
        }

        [Fact]
        public void AboutShowsItsTextAndBackReturnsToMainPage()
        {
            Play("tap AboutButton", "back");
            Assert.Contains("一到四名玩家比赛计算24点。", Screen("AboutPage"));
            Assert.Contains("\nMainPage\n", output.Split("----").Last());
        }

        [Fact]
        public void RoundsBeyondInt32KeepTheLastNumber()
        {
            // Typed digits append to the starting 10: ten followed by all nine 9s would be
            // 10999999999, beyond Int32.MaxValue 2147483647, so the total stays 1099999999, the
            // number before the last digit.
            Play("type RoundNoTextBox 999999999", "tap StartButton");
            Assert.Contains("StatusTextBlock: 当前为第1局，总共1099999999局", Screen("GamePage"));
        }

        [Fact]
        public void NavigationToAMissingPageFailsAndTheCurrentPageStays()
        {
            NavigationFailedEventArgs failed = null;
            Play();
            app.RootFrame.NavigationFailed += (sender, e) => failed = e;
            // The missing XAML resource makes loading throw; Navigate catches it, raises
            // NavigationFailed and returns false before showing anything, so MainPage stays
            // current.
            Assert.False(app.RootFrame.Navigate(new Uri("/NoSuchPage.xaml", UriKind.Relative)));
            Assert.NotNull(failed);
            Assert.IsType<MainPage>(app.RootFrame.Content);
        }
    }
}

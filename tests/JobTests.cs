using System.Globalization;
using System.IO;
using Kolotibablo;
using Xunit;

namespace Tests
{
    public class JobTests : Harness
    {
        private bool HasBalance(int row)
        {
            double balance;
            return double.TryParse(Cell(row, 4), NumberStyles.Float, CultureInfo.InvariantCulture, out balance) && balance > 0;
        }

        [Fact]
        public void Open_ShowsTheNews()
        {
            string news = File.ReadAllText(Path.Combine(Stub.Dir, "news.txt"));
            WaitFor(() => Form.txtNews.Text == news, "the news");
        }

        [Fact]
        public void Start_ShowsTheCaptchaWithWhatSetImageGets()
        {
            AddAccount("alice", "alicepass");
            Assert.Equal("alice", Cell(0, 0));
            StartAndWaitForCaptcha();
            Assert.Equal(Program.WaitingString, Cell(0, 2));
            Assert.Equal(Program.PlayBtnStopText, Form.btnStart.Text);
            string answer = AnswerOnScreen();
            Assert.StartsWith("alice: Balance: 0  Rate: 0.5  Earned: 0  Accuracy: 0%  Skipped: 0", Form.lblInfo.Text);
            Assert.Contains(string.Format("Case-sensitive: {0}  Phrase: {1}  Numeric: {2}  Calc: False  Length: {3}-{3}",
                answer != answer.ToLower(), answer.Contains(" "), char.IsDigit(answer[0]), answer.Length), Form.lblInfo.Text);
        }

        [Fact]
        public void Answer_IsSavedAndCounted()
        {
            AddAccount("alice", "alicepass");
            StartAndWaitForCaptcha();
            Type(AnswerOnScreen());
            WaitFor(() => Form.picCaptcha.Image != null, "the next captcha");
            Type(AnswerOnScreen());
            WaitFor(() => Cell(0, 5) == "1" && Form.picCaptcha.Image != null, "the solved count");
            Assert.True(HasBalance(0));
        }

        [Fact]
        public void Skip_BringsTheNextCaptchaAndCountsTheSkip()
        {
            AddAccount("alice", "alicepass");
            StartAndWaitForCaptcha();
            Form.btnSkip.PerformClick();
            WaitFor(() => Form.picCaptcha.Image != null, "the next captcha");
            Assert.Contains("Skipped: 1", Form.lblInfo.Text);
        }

        [Fact]
        public void Stop_PausesAfterTheCaptchaOnScreenAndSendsTheBalance()
        {
            AddAccount("alice", "alicepass");
            StartAndWaitForCaptcha();
            Form.btnStart.PerformClick();
            Type(AnswerOnScreen());
            WaitFor(() => Cell(0, 2) == Program.Pause && Form.btnStart.Text == Program.PlayBtnStartText, "the pause");
            WaitFor(() => Stub.Text.Contains("/api/captchas/stop") && Stub.Text.Contains("balance of alice: "), "stop and the balance");
            Assert.Null(Form.picCaptcha.Image);
        }

        [Fact]
        public void Proxy_CarriesTheWorkServerCalls()
        {
            using (var proxy = new Stub())
            {
                AddAccount("alice", "alicepass", proxy.Port);
                Assert.Equal("127.0.0.1:" + proxy.Port, Cell(0, 1));
                StartAndWaitForCaptcha();
                Assert.Contains("POST http://kolotibablo.com/api/captchas/get", proxy.Text);
                Assert.DoesNotContain("kolotibablo.com", Stub.Text);
            }
        }

        [Fact]
        public void TwoAccounts_EachAnswerReachesTheWorkerThatFetchedIt()
        {
            AddAccount("alice", "alicepass");
            AddAccount("bob", "bobpass");
            StartAndWaitForCaptcha();
            WaitFor(() => Cell(0, 2) == Program.WaitingString && Cell(1, 2) == Program.WaitingString, "both captchas");
            for (int i = 0; i < 8 && !(HasBalance(0) && HasBalance(1)); i++)
            {
                Type(AnswerOnScreen());
                WaitFor(() => Form.picCaptcha.Image != null, "a captcha");
            }
            Assert.True(HasBalance(0) && HasBalance(1));
        }

        [Fact]
        public void Register_AddsAUserWhoCanWork()
        {
            Form.txtName.Text = "dave";
            Form.txtPassword.Text = "davepass";
            Form.txtId.Text = "worker4";
            Form.btnRegister.PerformClick();
            WaitFor(() => Form.lblRegister.Text == "Registered dave", "the registration");
            AddAccount("dave", "davepass");
            StartAndWaitForCaptcha();
        }
    }

    public class ErrorPathTests : Harness
    {
        [Fact]
        public void Refusals_ShowTheirStatusAndTheStartText()
        {
            AddAccount("alice", "wrong");
            AddAccount("carol", "carolpass");
            Form.btnStart.PerformClick();
            WaitFor(() => Cell(0, 2) == Program.UnAuthorized && Cell(1, 2) == Program.LoginFailed, "both refusals");
            Assert.Equal(Program.PlayBtnStartText, Form.btnStart.Text);
        }

        [Fact]
        public void WorkServerGoneWhileWorking_Kicks()
        {
            AddAccount("alice", "alicepass");
            StartAndWaitForCaptcha();
            Stub.Dispose();
            Form.btnSkip.PerformClick();
            WaitFor(() => Cell(0, 2) == Program.Kick && Form.btnStart.Text == Program.PlayBtnStartText, "the kick");
        }

        [Fact]
        public void Register_WithAnotherReferralCode_IsRefused()
        {
            string shipped = File.ReadAllText(Program.AdminId);
            File.WriteAllText(Program.AdminId, "key=OTHER");
            try
            {
                Form.txtName.Text = "erin";
                Form.txtPassword.Text = "erinpass";
                Form.txtId.Text = "worker4";
                Form.btnRegister.PerformClick();
                WaitFor(() => Form.lblRegister.Text == "Registration refused: wrong key", "the refusal");
            }
            finally
            {
                File.WriteAllText(Program.AdminId, shipped);
            }
        }
    }
}

/*
 * Phone login, registration and password reset, tested end to end through Player.Run with the
 * script pieces in Phone, plus one in-process test of the dialogs' confirm buttons. Output goes
 * through Player.Shows, which cuts each part at the next command echo, so a DoesNotContain looks
 * only at what that show printed; part 0 is all output before the first show. Player.Run replaces
 * the {sms} in Register with the last SMS code printed, so getVCode must run before it.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
    static class Phone
    {
        /// <summary>A first run: a guest login downloads the skin, back to LoginView, then the phone dialog.</summary>
        public const string First = Logins.GuestLogin + "; click SureBtn; wait 2.5; click BackBtn; click SureBtn; click Login/PhoneBtn; wait 1";
        /// <summary>The phone dialog again from LoginView's login page, in the same run.</summary>
        public const string Open = "click Login/PhoneBtn; wait 1";
        /// <summary>
        /// Always the same number and password pw1, so running it a second time in one run tries to
        /// register a taken number.
        /// </summary>
        public const string Register = "click RegisteredBtn; type PhoneInput 13800000000; click getVCode; wait 0.5; type vCode {sms}; type PasswordInput pw1; click SureBtn; wait 1";

        /// <summary>
        /// Types the fixed number with the given password, confirms, waits and ends with a show, so
        /// each call adds one part to the output.
        /// </summary>
        public static string Login(string password) { return "type PhoneInput 13800000000; type PasswordInput " + password + "; click SureBtn; wait 1.5; show"; }
    }

    public class PhoneRegistrationTest
    {
        [Fact]
        public void A_number_is_registered_with_the_code_it_got_and_only_then_and_logs_in_in_the_same_run()
        {
            using var server = new ServerProcess();
            // Parts in order: getVCode with an empty number (1), the code sent (2), the wrong code
            // 0000 kept on the dialog (3), the real code registering and going back to LoginView
            // (4), then the login with pw1 (5).
            string output = Player.Run(Player.WithUserData(Logins.Unlocked), Phone.First
                + "; click RegisteredBtn; click getVCode; show; type PhoneInput 13800000000; click getVCode; wait 0.5; show; type vCode 0000; type PasswordInput pw1; click SureBtn; wait 1; show"
                + "; type vCode {sms}; click SureBtn; wait 1; show; " + Phone.Open + "; " + Phone.Login("pw1"), "--streaming", server.Streaming);
            string[] shows = Player.Shows(output);
            Assert.Contains("Text \"手机号码不能为空\"", shows[1]);
            Assert.Matches("SMS to 13800000000: code \\d{4}", output);
            Assert.Contains("Text \"发送成功，请注意查看\"", shows[2]);
            Assert.Contains("  PhoneRegisteredView(Clone)\n", shows[3]);
            Assert.DoesNotContain("验证成功", shows[3]);
            Assert.Contains("Text \"注册成功\"", shows[4]);
            Assert.DoesNotContain("PhoneRegisteredView", shows[4]);
            Assert.Contains("  LoginView(Clone)\n", shows[4]);
            Assert.Contains("  HomeView(Clone)\n", shows[5]);
            Assert.Contains("Text \"登录成功啦！\"", shows[5]);
        }

        [Fact]
        public void A_taken_number_is_not_registered_again_and_the_dialog_closes_to_LoginView()
        {
            using var server = new ServerProcess();
            string[] shows = Player.Shows(Player.Run(Player.WithUserData(Logins.Unlocked), Phone.First + "; " + Phone.Register + "; " + Phone.Open + "; " + Phone.Register
                + "; show; click CloseBtn; wait 1; show", "--streaming", server.Streaming));
            // The second registration's error is printed before the first show, so it lands in
            // part 0.
            Assert.Contains("ErrorCode:999", shows[0]);
            Assert.DoesNotContain("注册成功", shows[1]);
            Assert.Contains("  PhoneRegisteredView(Clone)\n", shows[1]);
            Assert.Contains("  LoginView(Clone)\n", shows[2]);
            Assert.DoesNotContain("PhoneRegisteredView", shows[2]);
        }
    }

    public class PhoneLoginTest
    {
        [Fact]
        public void A_wrong_password_gets_the_apps_tip_and_LoginView_then_the_right_one_lands_on_HomeView()
        {
            using var server = new ServerProcess();
            // Parts: closing the first dialog (1), the wrong password "nope" (2), then pw1 (3).
            string[] shows = Player.Shows(Player.Run(Player.WithUserData(Logins.Unlocked), Phone.First + "; click CloseBtn; wait 1; show; " + Phone.Open + "; " + Phone.Register
                + "; " + Phone.Open + "; " + Phone.Login("nope") + "; " + Phone.Open + "; " + Phone.Login("pw1"), "--streaming", server.Streaming));
            Assert.Contains("  LoginView(Clone)\n", shows[1]);
            Assert.DoesNotContain("PhoneLoginView", shows[1]);
            Assert.Contains("Text \"用户不存在\"", shows[2]);
            Assert.Contains("  LoginView(Clone)\n", shows[2]);
            Assert.DoesNotContain("HomeView", shows[2]);
            Assert.Contains("  HomeView(Clone)\n", shows[3]);
            Assert.Contains("Text \"登录成功啦！\"", shows[3]);
            Assert.DoesNotContain("LoginView", shows[3]);
        }
    }

    public class PasswordResetTest
    {
        [Fact]
        public void A_reset_password_logs_in_and_the_old_one_no_longer_does()
        {
            using var server = new ServerProcess();
            // Parts: the reset dialog opened and closed (1), the reset to pw2 (2), the old pw1
            // refused (3), pw2 logging in (4).
            string[] shows = Player.Shows(Player.Run(Player.WithUserData(Logins.Unlocked), Phone.First + "; " + Phone.Register + "; " + Phone.Open
                + "; click RetrievePasswordBtn; wait 0.5; click CloseBtn; wait 1; show; " + Phone.Open
                + "; click RetrievePasswordBtn; type PhoneInput 13800000000; click getVCode; wait 0.5; type vCode {sms}; type PasswordInput pw2; click SureBtn; wait 1; show; "
                + Phone.Open + "; " + Phone.Login("pw1") + "; " + Phone.Open + "; " + Phone.Login("pw2"), "--streaming", server.Streaming));
            Assert.Contains("  LoginView(Clone)\n", shows[1]);
            Assert.Contains("Text \"重置密码成功\"", shows[2]);
            Assert.Contains("  LoginView(Clone)\n", shows[2]);
            Assert.Contains("Text \"用户不存在\"", shows[3]);
            Assert.Contains("  HomeView(Clone)\n", shows[4]);
        }
    }

    [Collection("engine")]
    public class PhoneDialogsTest
    {
        [Fact]
        public void Each_phone_dialogs_confirm_button_is_enabled_only_with_every_field_filled()
        {
            InProcess.Start();
            foreach (var (view, fields) in new[] { ("PhoneLoginView", new[] { "PhoneInput", "PasswordInput" }),
                ("PhoneRegisteredView", new[] { "PhoneInput", "PasswordInput", "vCode" }), ("PhoneRetrievePasswordView", new[] { "PhoneInput", "PasswordInput", "vCode" }) })
            {
                // Each dialog is built from its prefab text in the project's Assets folder, into a
                // scene that InProcess.Start cleared and earlier passes cleaned up.
                InProcess.Build(File.ReadAllText(Path.Combine(Player.Root, "Assets", "AssetBundles", "views", view + ".prefab")));
                foreach (string field in fields)
                {
                    // Before each field is filled the button is still disabled; after the last one
                    // it is enabled.
                    Assert.Contains("SureBtn (disabled)", Host.Execute("show"));
                    Host.Execute("type " + view + "/BG/" + field + " 1");
                }
                Assert.DoesNotContain("SureBtn (disabled)", Host.Execute("show"));
                // A type with no text leaves PhoneInput empty, which disables the button again.
                Host.Execute("type " + view + "/BG/PhoneInput");
                Assert.Contains("SureBtn (disabled)", Host.Execute("show"));
                // Destroyed so the next dialog's show and Find see only that one.
                Object.Destroy(GameObject.Find(view));
            }
        }
    }
}

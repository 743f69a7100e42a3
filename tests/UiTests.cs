/*
 * Builds single UI objects inside the test process and drives them through Host commands: a
 * cool-down button, the confirm dialog and the network photo loader. The photo test also starts a
 * local server, because the loader fetches from that server's HTTP port.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    [Collection("engine")]
    public class UiTests
    {
        [Fact]
        public void ButtonCoolTimeCompt_disables_its_button_and_counts_down_until_the_time_is_over()
        {
            InProcess.Start();
            // Build reads an indented outline: a name and its components, then field settings,
            // then children. Here the cool-down is set to 3 seconds.
            GameObject button = InProcess.Build(@"
GetCode : Button, ButtonCoolTimeCompt
  ButtonCoolTimeCompt.m_coolingTime = 3
  Label : Text
    Text.text = ""Get code""");
            Text label = button.GetComponentInChildren<Text>();
            Assert.Equal("clicked GetCode", Host.Execute("click GetCode"));
            Assert.False(button.GetComponent<Button>().interactable);
            Assert.Equal("3秒", label.text);
            Assert.Equal("GetCode is not interactable", Host.Execute("click GetCode"));
            Host.FastForward(1);
            Assert.Equal("2秒", label.text);
            // 1 + 2.5 = 3.5 seconds passes the 3-second cool-down, so the label gets its text and
            // white color back and clicks work again.
            Host.FastForward(2.5f);
            Assert.Equal("Get code", label.text);
            Assert.Equal(Color.white, label.color);
            Assert.True(button.GetComponent<Button>().interactable);
        }

        [Fact]
        public void TipAndCall_buttons_run_their_own_call_and_remove_the_dialog()
        {
            InProcess.Start();
            int sure = 0, close = 0;
            // A fresh dialog is made for each button, because each click removes the dialog it
            // belongs to.
            foreach (string button in new[] { "SureBtn", "CloseBtn" })
            {
                var dialog = (GameObject)Object.Instantiate(Resources.Load("Views/TipAndCallView"));
                var tip = dialog.GetComponent<TipAndCallViesContr>();
                tip.SetTipContent("真的要退出程序，不和我玩了吗？");
                tip.SureCall = () => sure++;
                tip.CloseCall = () => close++;
                Assert.Contains("\"真的要退出程序，不和我玩了吗？\"", Host.Execute("show"));
                Host.Execute("click " + button);
                // Unity's == treats a destroyed object as equal to null.
                Assert.True(dialog == null);
            }
            Assert.Equal((1, 1), (sure, close));
        }

        [Fact]
        public void LoadNetPhotoCompt_finishes_each_download_for_its_own_address_when_a_new_one_is_set_meanwhile()
        {
            using var server = new ServerProcess();
            InProcess.Start();
            InProcess.Skin("coach");
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            var photo = InProcess.Build("Photo : RawImage, LoadNetPhotoCompt").GetComponent<LoadNetPhotoCompt>();
            string head = "http://127.0.0.1:" + server.HttpPort + "/sns/head/";
            photo.SetImgURL(head + "a.png");
            // The second address is set before the first download can finish.
            photo.SetImgURL(head + "b.png");
            InProcess.Pump(1);
            // Both downloads finish and leave no pending entry, and each result is stored under
            // its own address.
            Assert.Empty(LoadNetPhotoCompt.loadURLDic);
            Assert.NotNull(AppDataMgr.Instance.GetStoryData(head + "a.png"));
            Assert.NotNull(AppDataMgr.Instance.GetStoryData(head + "b.png"));
        }
    }
}

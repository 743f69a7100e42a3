/*
 * Drives the app inside the test process to check which dialog or tip each server error code
 * produces. The test starts the engine with the coach skin, loads the framework files, logs in and
 * sets up the send-error callbacks. Only after that does After feed one ErrorMsg at a time through
 * the packet handler and read back the UI tree.
 */
using Galsaro;
using Google.Protobuf;
using Priravel;
using UnityEngine;
using XMessage;
using Xunit;

namespace Tests
{
    [Collection("engine")]
    public class ServerErrorTests
    {
        /// <summary>What the UI root shows after an ErrorMsg with the code arrives (its text lines).</summary>
        static string After(string code)
        {
            // Emptying the root first keeps dialogs from earlier codes out of the returned tree.
            UnityTools.RemoveChild(UISystem.Instance.GetRootNode());
            Engine.Frame(Host.FrameTime);
            SendMgr.Instance.packetHandlerManager.Dispatch(999, new ErrorMsg { ErrorCode = code }.ToByteArray());
            // Update runs after the dispatch and before the dump, so anything the handler passed
            // to it is already on screen.
            OtherThreadCallMgr.Instance.Update();
            return Host.Execute("show");
        }

        [Fact]
        public void Each_error_code_gets_the_apps_own_answer()
        {
            InProcess.Start();
            InProcess.Skin("coach");
            FrameworkSetup.Instance.SetStreamAssetsRootDir(Application.streamingAssetsPath);
            FrameworkSetup.Instance.LoadFiles();
            GameStateMgr.Instance.GameLogin();
            SendErrorMgr.Instance.InitSendCallbackMgr();

            foreach (string code in new[] { "10302", "10402", "10502", "10602", "20102", "30102", "60102", "60202", "70102" })
                Assert.Contains("Content \"登录信息失效，请重新登录哦！O(∩_∩)O\"", After(code));
            Host.Execute("click SureBtn");
            Assert.Contains("  LoginView(Clone)\n", Host.Execute("show"));

            Assert.Contains("Content \"条形码已经被扫描过啦，不能重复使用哦\"", After("20103"));
            Assert.Contains("Text \"用户不存在\"", After("10102"));
            Assert.Contains("Text \"积分获取失败\"", After("60103"));
            Assert.Contains("Text \"修改失败，请稍后再试\"", After("10403"));
            Assert.Contains("Text \"游客账号不存在\"", After("70105"));
            Assert.Contains("Text \"啊~游客账号没有佧奇积分\"", After("70107"));
            // A code with no mapped answer adds no tip at all.
            Assert.DoesNotContain("Tip", After("999"));
        }
    }
}

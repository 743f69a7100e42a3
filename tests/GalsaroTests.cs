/*
 * In-process tests of Galsaro's window manager and local storage. The first test points the
 * framework at a temporary folder whose uiwindow.txt maps one window name to a prefab. It then
 * checks showing, hiding and removing that window under the UI root. The second test saves, clears
 * and reloads the account storage.
 */
using System.IO;
using Galsaro;
using Priravel;
using UnityEngine;
using Xunit;

namespace Tests
{
    [Collection("engine")]
    public class GalsaroTests
    {
        [Fact]
        public void Windows_from_the_table_show_one_copy_under_the_UI_root_and_hide()
        {
            InProcess.Start();
            string root = Player.NewFolder();
            Directory.CreateDirectory(Path.Combine(root, "data"));
            // The table has one entry, test_Tip, so test_Nothing has no prefab and showing it is
            // expected to add nothing.
            File.WriteAllText(Path.Combine(root, "data", "uiwindow.txt"), "# windows\ntest_Tip = Views/TipAndCallView\n");
            FrameworkSetup.Instance.SetStreamAssetsRootDir(root);
            FrameworkSetup.Instance.LoadFiles();
            Transform ui = UISystem.Instance.GetRootNode().transform;
            WindowManager wm = WindowManager.Instance;

            // Showing the same window twice is expected to keep a single copy.
            wm.ShowWindow("test_Tip");
            wm.ShowWindow("test_Tip");
            wm.ShowWindow("test_Nothing");
            Assert.Equal(1, ui.childCount);
            Assert.Equal("TipAndCallView(Clone)", ui.GetChild(0).name);
            Assert.True(wm.IsWindowVisible("test_Tip"));
            Assert.False(wm.IsWindowLoad("test_Nothing"));

            wm.HideWindow("test_Tip");
            // The frame lets the hidden window's destruction take effect before the child count is
            // read.
            Engine.Frame(Host.FrameTime);
            Assert.Equal(0, ui.childCount);
            Assert.False(wm.IsWindowLoad("test_Tip"));

            wm.ShowWindow("test_Tip");
            // Re-adding the window's object under the root and then calling RemoveChild is
            // expected to remove it and also unload the window.
            UnityTools.AddChild(ui.gameObject, ui.GetChild(0).gameObject);
            UnityTools.RemoveChild(ui.gameObject);
            Engine.Frame(Host.FrameTime);
            Assert.Equal(0, ui.childCount);
            Assert.False(wm.IsWindowLoad("test_Tip"));
        }

        [Fact]
        public void LocalAccountStorage_is_saved_and_loaded_in_order()
        {
            InProcess.Start();
            LocalAccountStorage account = LocalAccountStorage.Instance;
            LocalStorageSystem.Instance.Register(account);
            (account.name, account.uid, account.AccountHistory) = ("小明", "42", "guest;wechat");
            LocalStorageSystem.Instance.SaveAll();
            (account.name, account.uid, account.AccountHistory) = ("", "", "");
            LocalStorageSystem.Instance.LoadAll();
            Assert.Equal(("小明", "42", "guest;wechat"), (account.name, account.uid, account.AccountHistory));
        }
    }
}

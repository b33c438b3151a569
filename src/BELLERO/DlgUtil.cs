/*
 * Helpers for Windows Forms dialogs: preset a file dialog's folder and name, close a form with a
 * given result, and run a caller-supplied data-transfer routine that reports its own failures.
 * UpdateData and UpdateDataTab run the delegate and return true on success. On any exception they
 * show FormError over the form and return false. A ControlException also moves focus to the
 * control it carries, and the tab variant first brings that control's tab page to the front.
 */
using System;
using System.Windows.Forms;

namespace BELLERO
{
    public static class DlgUtil
    {
        public delegate void UpdateDataImpl();

        /// <summary>
        /// When path names an existing file, the dialog opens in its folder with that file
        /// preselected; otherwise only the folder from PathUtil.ExistFolderPath is set and FileName
        /// keeps its previous value.
        /// </summary>
        public static void SetFilepath(FileDialog dlg, string path)
        {
            if (System.IO.File.Exists(path)) {
                string fileName;
                dlg.InitialDirectory = PathUtil.FolderPath(path, out fileName);
                dlg.FileName = fileName;
            } else {
                dlg.InitialDirectory = PathUtil.ExistFolderPath(path);
            }
        }

        public static void Close(Form form, DialogResult result)
        {
            // Assigned before Close so the caller of ShowDialog receives this result.
            form.DialogResult = result;
            form.Close();
        }

        public static void CloseOK(Form form)
        {
            Close(form, DialogResult.OK);
        }

        public static void CloseCancel(Form form)
        {
            Close(form, DialogResult.Cancel);
        }

        public static bool UpdateData(Form form, UpdateDataImpl updateDataImpl)
        {
            try {
                updateDataImpl();
                return true;
            } catch (ControlException e) {
                new FormError().ShowDialog(form, "", e);
                e.Control.Focus();
                return false;
            } catch (Exception e) {
                new FormError().ShowDialog(form, "", e);
                return false;
            }
        }

        public static bool UpdateDataTab(Form form, UpdateDataImpl updateDataImpl)
        {
            try {
                updateDataImpl();
                return true;
            } catch (ControlException e) {
                // The owning tab page is selected before Focus, because a control on a hidden page
                // cannot take focus; here the error dialog follows the focus change, whereas
                // UpdateData shows it first.
                TabPage tab = FormUtil.ParentTab(e.Control);
                if (tab != null) {
                    TabControl tabCtrl = tab.Parent as TabControl;
                    if (tabCtrl != null)
                    if (tabCtrl.SelectedTab != tab)
                        tabCtrl.SelectedTab = tab;
                }
                e.Control.Focus();
                new FormError().ShowDialog(form, "", e);
                return false;
            } catch (Exception e) {
                new FormError().ShowDialog(form, "", e);
                return false;
            }
        }

    }
}

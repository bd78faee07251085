/*
 * Checks the machine before installing. CheckProcess scans the running processes for three
 * Prisarix executables, records which are open in a CheckedItems result, builds a message asking
 * the user to close them, and sets IsOverVer15. GetUninstallList reads program names from the
 * machine-wide Uninstall registry key.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Win32;

namespace PrisarixInstaller
{
    class Check
    {
        /// <summary>
        /// Written only by CheckProcess. It stays true unless a matching running process reports a
        /// product major version below 15, so read it after that call.
        /// </summary>
        public bool IsOverVer15 { get; set; }

        /// <summary>
        /// プロセスチェック
        /// </summary>
        public CheckedItems CheckProcess()
        {
            var checkedItems = new CheckedItems();
            
            // Reset on each call so the result of an earlier scan does not carry over.
            this.IsOverVer15 = true;

            // All three checks use this single snapshot of the running processes.
            var processes = Process.GetProcesses();

            var value = "";

            //条件 Prisarix
            if (processes.Where(x => x.ProcessName == "Prisarix").Count() > 0)
            {
                value += "・ガンジス顧客管理\r\n";

                checkedItems.IsPrisarixOpend = true;

                // Only the first matching process is compared. For example, major version 14 gives
                // 14 < 15 and clears IsOverVer15.
                if (processes.Where(x => x.ProcessName == "Prisarix").First().MainModule.FileVersionInfo.ProductMajorPart < 15)
                {
                    this.IsOverVer15 = false;
                }
            }

            //条件 Prisarix.CTIController
            if (processes.Where(x => x.ProcessName == "Prisarix.CTIController").Count() > 0)
            {
                value += "・ガンジスCTI\r\n";

                checkedItems.IsPrisarixCTIOpend = true;

                if (processes.Where(x => x.ProcessName == "Prisarix.CTIController").First().MainModule.FileVersionInfo.ProductMajorPart < 15)
                {
                    this.IsOverVer15 = false;
                }
            }

            //条件 Prisarix.Portal
            if (processes.Where(x => x.ProcessName == "Prisarix.Portal").Count() > 0)
            {
                value += "・ガンジスポータル\r\n";

                checkedItems.IsPrisarixPortalOpend = true;

                if (processes.Where(x => x.ProcessName == "Prisarix.Portal").First().MainModule.FileVersionInfo.ProductMajorPart < 15)
                {
                    this.IsOverVer15 = false;
                }
            }

            // If none of the three processes is running, Message stays null.
            if (!string.IsNullOrEmpty(value))
            {
                checkedItems.Message = string.Format("起動しているアプリケーションを閉じてから、この画面に戻り続けて下さい。\r\n{0}が起動しています。", value);
            }

            return checkedItems;
        }

        /// <summary>
        /// アンインストール一覧の取得
        /// </summary>
        public List<string> GetUninstallList()
        {
            var list = new List<string>();

            var path = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

            // The key is opened read-only. If it is absent, the method returns an empty list.
            var key = Registry.LocalMachine.OpenSubKey(path, false);
            if (key != null)
            {
                foreach (var subName in key.GetSubKeyNames())
                {
                    string value = null;

                    var subkey = Registry.LocalMachine.OpenSubKey(path + @"\" + subName, false);
                    // An entry without a DisplayName falls back to its subkey name.
                    if (subkey.GetValue("DisplayName") != null)
                    {
                        value = subkey.GetValue("DisplayName").ToString();
                    }
                    else
                    {
                        value = subName;
                    }

                    list.Add(value);
                }
            }

            return list;
        }
    }
}

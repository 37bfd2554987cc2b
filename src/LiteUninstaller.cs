/*
 * Finds the uninstaller registered under a fixed key in the 64-bit local-machine registry and
 * starts it, showing a message box instead if the entry or file is missing or anything throws.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

internal class LiteUninstaller
{
    [STAThread]
    private static void Main()
    {
        try
        {
            // Registry64 makes a 32-bit process read the 64-bit view, not the redirected one.
            using (RegistryKey hklm = RegistryKey.OpenBaseKey(
                RegistryHive.LocalMachine,
                RegistryView.Registry64))
            using (RegistryKey uninstallKey = hklm.OpenSubKey(
                @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{A055D669-2D64-4205-ACF1-484F8CA05040}_is1"))
            {
                string candidate = uninstallKey == null
                    ? null
                    : uninstallKey.GetValue("UninstallString") as string;
                // Strips surrounding whitespace, then quotes, so a quoted path passes File.Exists.
                string path = candidate == null
                    ? null
                    : candidate.Trim().Trim('"');
                if (path == null || !File.Exists(path))
                {
                    MessageBox.Show(
                        "セットアップ版の" + "LITE" + "が見つかりません。"
                            + "旧ZIP版は、セットアップ版で更新してから削除してください。",
                        "CybeNo Drive LITE");
                    return;
                }
                ProcessStartInfo startInfo = new ProcessStartInfo(path);
                // Lets the shell start the file, which handles any elevation prompt.
                startInfo.UseShellExecute = true;
                Process.Start(startInfo);
            }
        }
        catch (Exception ex)
        {
            // Reports registry or launch failures with the exception text.
            MessageBox.Show(
                "アンインストーラーを開けませんでした。\n" + ex.Message,
                "CybeNo Drive LITE");
        }
    }
}

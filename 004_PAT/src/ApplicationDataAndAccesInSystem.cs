/*
 * Finds the program's shared and per-user data folders and copies seed files into them only when
 * the target is missing. On Windows NT 6 or later it adds explicit full-control entries to the
 * files and folders it creates. Both folder properties resolve to the parent of the folder
 * WinForms builds for the application, and both end in a backslash. Callers can therefore append
 * relative names directly. CanUseThisDirectoryToSaveUserProjectFile is a separate prefix check
 * against Program Files and System.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Windows.Forms;

internal class ApplicationDataAndAccesInSystem
{
    /// <summary>
    /// Returns without change when the file is missing or the OS is not Windows NT 6 or higher.
    /// GetAccessRules(false, true, ...) yields inherited rules only, named as NTAccount. Each
    /// account found gets an explicit FullControl Allow rule, so an account listed twice receives
    /// the same rule again. Changes stay in fsec until SetAccessControl writes the whole descriptor
    /// back.
    /// </summary>
    internal static void SetFileAttributes(string plik)
    {
        if (!File.Exists(plik)) return;
        Version v = Environment.OSVersion.Version;
        if (v.Major < 6 || Environment.OSVersion.Platform != PlatformID.Win32NT)
            return;
        FileSecurity fsec = File.GetAccessControl(plik);
        AuthorizationRuleCollection rules = fsec.GetAccessRules(false, true, Type.GetType("System.Security.Principal.NTAccount"));
        string accountName;
        foreach (AuthorizationRule rule in rules)
        {
            accountName = rule.IdentityReference.Value.ToString();
            fsec.AddAccessRule(new FileSystemAccessRule(accountName, FileSystemRights.FullControl, AccessControlType.Allow));
        }
        File.SetAccessControl(plik, fsec);
    }

    /// <summary>
    /// Same steps as SetFileAttributes, applied to a directory; the added rules carry no
    /// inheritance flags.
    /// </summary>
    internal static void SetDirectoryAttributes(string directory)
    {
        if (!Directory.Exists(directory)) return;
        Version v = Environment.OSVersion.Version;
        if (v.Major < 6 || Environment.OSVersion.Platform != PlatformID.Win32NT)
            return;
        DirectorySecurity fsec = Directory.GetAccessControl(directory);
        AuthorizationRuleCollection rules = fsec.GetAccessRules(false, true, Type.GetType("System.Security.Principal.NTAccount"));
        string accountName;
        foreach (AuthorizationRule rule in rules)
        {
            accountName = rule.IdentityReference.Value.ToString();
            fsec.AddAccessRule(new FileSystemAccessRule(accountName, FileSystemRights.FullControl, AccessControlType.Allow));
        }
        Directory.SetAccessControl(directory, fsec);
    }

    /// <summary>
    /// Application.CommonAppDataPath ends in a version-named folder under company and product.
    /// Appending "..\" and normalizing with GetFullPath gives the product folder, which is shared
    /// across versions.
    /// </summary>
    internal static string CurrentPublicDataDirectory
    {
        get
        {
            String CommonAppDataPath = Path.GetFullPath(Application.CommonAppDataPath + "\\..\\");
            if (!CommonAppDataPath.EndsWith("\\")) CommonAppDataPath += "\\";
            return CommonAppDataPath;
        }
    }
    /// <summary>
    /// Returns the full path of the subfolder whether it was just created or already existed; an
    /// empty name returns the shared folder itself.
    /// </summary>
    internal static string CreatePublicDirectory(string DirectoryName)
    {
        string DirectoryPath = null;

        if (!Directory.Exists(CurrentPublicDataDirectory + DirectoryName))
        {
            Directory.CreateDirectory(CurrentPublicDataDirectory + DirectoryName);

            DirectoryPath = CurrentPublicDataDirectory + DirectoryName;
        }
        else
        {
            DirectoryPath = CurrentPublicDataDirectory + DirectoryName;
        }
        return DirectoryPath;
    }

    /// <summary>
    /// Copies files first, then recurses depth-first into each subfolder. File.Copy does not
    /// overwrite, so a file already at the destination throws IOException and leaves the copy
    /// part-done.
    /// </summary>
    public static void CopyFolderRecursively(string sourceFolder, string destFolder)
    {
        if (!Directory.Exists(destFolder))
            Directory.CreateDirectory(destFolder);
        string[] files = Directory.GetFiles(sourceFolder);
        foreach (string file in files)
        {
            string name = Path.GetFileName(file);
            string dest = Path.Combine(destFolder, name);
            File.Copy(file, dest);
        }
        string[] folders = Directory.GetDirectories(sourceFolder);
        foreach (string folder in folders)
        {
            string name = Path.GetFileName(folder);
            string dest = Path.Combine(destFolder, name);
            CopyFolderRecursively(folder, dest);
        }
    }
    /// <summary>
    /// destinationFile is relative to the shared folder and may include subfolders, which are
    /// created when missing. Nothing is copied if the destination exists or the source is absent.
    /// The return value is the folder, not the file path.
    /// </summary>
    internal static string CreatePublicDataFile(string sourceFile, string destinationFile)
    {
        string CommonAppDataPath = CurrentPublicDataDirectory;

        if (!File.Exists(CommonAppDataPath + destinationFile))
        {
            if (File.Exists(sourceFile))
            {
                if (!Directory.Exists(Path.GetDirectoryName(CommonAppDataPath + destinationFile)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(CommonAppDataPath + destinationFile));
                    SetFileAttributes(Path.GetDirectoryName(CommonAppDataPath + destinationFile));
                }
                File.Copy(sourceFile, CommonAppDataPath + destinationFile);
                SetFileAttributes(CommonAppDataPath + destinationFile);
            }
        }
        return CommonAppDataPath;
    }

    internal static string CurrentUserDataDirectory
    {
        get
        {
            string LocalUserData = Path.GetFullPath(Application.LocalUserAppDataPath + "\\..\\");
            if (!LocalUserData.EndsWith("\\")) LocalUserData += "\\";
            return LocalUserData;
        }
    }
    /// <summary>
    /// Per-user counterpart of CreatePublicDataFile. It creates no subfolders, so a destinationFile
    /// inside a missing folder makes File.Copy throw DirectoryNotFoundException.
    /// </summary>
    internal static string CreateCurrentUserDataFile(string sourceFile, string destinationFile)
    {
        string LocalUserData = Path.GetFullPath(Application.LocalUserAppDataPath + "\\..\\");
        if (!LocalUserData.EndsWith("\\")) LocalUserData += "\\";

        if (!File.Exists(LocalUserData + destinationFile))
        {
            if (File.Exists(sourceFile))
            {
                File.Copy(sourceFile, LocalUserData + destinationFile);
                SetFileAttributes(LocalUserData + destinationFile);
            }
        }
        return LocalUserData;
    }

    /// <summary>
    /// Null or empty input is rejected. Otherwise this is a case-sensitive prefix test: a path
    /// starting with the Program Files or System folder path returns false, and every other path
    /// returns true.
    /// </summary>
    internal static bool CanUseThisDirectoryToSaveUserProjectFile(string userDirectory)
    {
        if (string.IsNullOrEmpty(userDirectory)) return false;
        string ProgramPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
        if (userDirectory.StartsWith(ProgramPath))
            return false;
        ProgramPath = Environment.GetFolderPath(Environment.SpecialFolder.System);
        if (userDirectory.StartsWith(ProgramPath))
            return false;
        return true;
    }
}

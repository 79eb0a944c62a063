using System;
using System.IO;
using System.Security.AccessControl;
using System.Windows.Forms;

class ApplicationDataAndAccesInSystem
{

    #region File and directory accessors

    // setting full access to the all users for the files (for windows Visa and up)
    internal static void SetFileAttributes(string plik)
    {
        // A missing path is ignored quietly.
        if (!File.Exists(plik)) return;

        // get current OS version
        Version verOS = Environment.OSVersion.Version;

        // if older Windows version
        if (verOS.Major < 6)
            return;

        FileSecurity fi_sec = File.GetAccessControl(plik);
        // Reads only explicit rules, with identities as account names, and gives each of those
        // accounts full control.
        AuthorizationRuleCollection rules = fi_sec.GetAccessRules(false, true, Type.GetType("System.Security.Principal.NTAccount"));
        foreach (FileSystemAccessRule rule in rules)
        {
            string user = rule.IdentityReference.Value;
            fi_sec.AddAccessRule(new FileSystemAccessRule(user, FileSystemRights.FullControl, AccessControlType.Allow));
        }
        // Changes made on the in-memory security object take effect only once written back here.
        File.SetAccessControl(plik, fi_sec);
    }//end SetFileAttributes

    //setting full access to the all users for the directories (for windows Visa and up)
    internal static void SetDirectoryAttributes(string directory)
    {
        if (!Directory.Exists(directory)) return;

        // get current OS version
        Version verOS = Environment.OSVersion.Version;
        // if older Windows version
        if (verOS.Major < 6) return;

        DirectorySecurity f_sec = Directory.GetAccessControl(directory);
        AuthorizationRuleCollection rules = f_sec.GetAccessRules(false, true, Type.GetType("System.Security.Principal.NTAccount"));
        foreach (FileSystemAccessRule rule in rules)
        {
            string user = rule.IdentityReference.Value;
            f_sec.AddAccessRule(new FileSystemAccessRule(user, FileSystemRights.FullControl, AccessControlType.Allow));
        }
        Directory.SetAccessControl(directory, f_sec);
    }//end SetDirectoryAttributes

    #endregion


   
    #region public data

    // in wich path is folder ProgramData
    internal static string CurrentPublicDataDirectory
    {
        get
        {
            // Goes up one level from CommonAppDataPath; the result always ends in a backslash so
            // names can be appended.
            string path = Path.GetFullPath(Application.CommonAppDataPath + "\\..\\");

            // if directory has not end backslash we add it.
            if (!path.EndsWith(@"\")) path += @"\";

            return path;
        }
    }//end CurrentPublicDataDirectory


    // this function returns name of created directory with full path
    internal static string CreatePublicDirectory(string DirectoryName)
    {
        // Returns the full path whether the directory was created now or already there.
        string createdDirectory = null;
        if (!Directory.Exists(CurrentPublicDataDirectory + DirectoryName))
        {
            Directory.CreateDirectory(CurrentPublicDataDirectory + DirectoryName);
            createdDirectory = CurrentPublicDataDirectory + DirectoryName;
        }
        else
        {
            createdDirectory = CurrentPublicDataDirectory + DirectoryName;
        }
        return createdDirectory;

    }

    // copy a full folder with all files and structure from source to destination
    public static void CopyFolderRecursively(string sourceFolder, string destFolder)
    {
        if (!Directory.Exists(destFolder))
        {
            Directory.CreateDirectory(destFolder);
        }
        string[] files = Directory.GetFiles(sourceFolder);
        foreach (string file in files)
        {
            string name = Path.GetFileName(file);
            string dest = Path.Combine(destFolder, name);
            // File.Copy without overwrite throws if a file with the same name is already in the
            // destination.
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



    internal static string CreatePublicDataFile(string sourceFile, string destinationFile)
    {
        string sarveyFilesDirectory = CurrentPublicDataDirectory;
        // Copies only if the destination does not exist yet and the source does, so an existing
        // copy is never replaced.
        if (!File.Exists(sarveyFilesDirectory + destinationFile) &&
            File.Exists(sourceFile))
        {
            if (!Directory.Exists(Path.GetDirectoryName(sarveyFilesDirectory + destinationFile)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(sarveyFilesDirectory + destinationFile));
                // Passes a directory path to SetFileAttributes, whose File.Exists check returns
                // false for directories.
                SetFileAttributes(Path.GetDirectoryName(sarveyFilesDirectory + destinationFile));
            }

            File.Copy(sourceFile, sarveyFilesDirectory + destinationFile);
            SetFileAttributes(sarveyFilesDirectory + destinationFile);
        }

        // Returns the base public data directory, not the full path of the copied file.
        return sarveyFilesDirectory;
    }
    #endregion

    #region current user data


    // in wich path is specific user directory
    internal static string CurrentUserDataDirectory
    {
        get
        {
            // Goes up one level from LocalUserAppDataPath, ending with a backslash.
            string path = Path.GetFullPath(Application.LocalUserAppDataPath + @"\..\");
            // if directory has not end backslash we add it.
            if (!path.EndsWith(@"\")) path += @"\";
            return path;
        }
    }

    internal static string CreateCurrentUserDataFile(string sourceFile, string destinationFile)
    {
        string userFilesDirectory = CurrentUserDataDirectory;
        // Assumes the destination directory exists; unlike the public version this one does not
        // create it.
        if (!File.Exists(userFilesDirectory + destinationFile) &&
            File.Exists(sourceFile))
        {
            File.Copy(sourceFile, userFilesDirectory + destinationFile);
            SetFileAttributes(userFilesDirectory + destinationFile);
        }

        return userFilesDirectory;
    }

    #endregion

    #region Information about system


    /// <summary>
    /// Check if user can save projectfile in selected directory, maybe it's Program Files
    /// or System32 folder. In any other situation this is ok
    /// </summary>
    /// <returns></returns>
    internal static bool CanUseThisDirectoryToSaveUserProjectFile(string userDirectory)
    {
        if (string.IsNullOrEmpty(userDirectory))
            return false;

        //fasteset way to check this issue
        string systemDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
        // Plain prefix check with the current culture's case rules.
        if (userDirectory.StartsWith(systemDirectory))
            return false;

        systemDirectory = Environment.GetFolderPath(Environment.SpecialFolder.System);
        if (userDirectory.StartsWith(systemDirectory))
            return false;

        return true;
    }//end CanUseThisDirectoryToSaveUserProjectFile


    #endregion
}

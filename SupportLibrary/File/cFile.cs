using System;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace SupportLibrary.File
{
    public static class cFile
    {
        /// <summary>Date and time format that can stand in a file name.</summary>
        public static string timeformat = "yyyy-MM-dd HH-mm-ss";

        /// <summary>The name with every character a (Windows) file name cannot hold replaced by '_'.</summary>
        public static string NormalizeFilename(string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
                name = name.Replace(c, '_');
            foreach (char c in "\"<>|:*?\\/")
                name = name.Replace(c, '_');
            return name;
        }

        /// <summary>
        /// Builds path\name+extension for a file that does not exist yet; " (1)", " (2)", ... is
        /// added to the name when needed. Fails when the folder does not exist; with throw_error
        /// the failure is shown to the user.
        /// </summary>
        public static bool GetValidFilename(ref string filename, string path, string name, string extension, bool throw_error = true)
        {
            try
            {
                if (Directory.Exists(path))
                {
                    string file = Path.Combine(path, NormalizeFilename(name));
                    string candidate = file + extension;
                    for (int i = 1; System.IO.File.Exists(candidate) || Directory.Exists(candidate); i++)
                        candidate = file + " (" + i.ToString() + ")" + extension;
                    filename = candidate;
                    return true;
                }
            }
            catch
            {
            }
            if (throw_error)
                System.Windows.Forms.MessageBox.Show("No valid file name could be found for \"" + name + extension + "\" in \"" + path + "\".", "File error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>A folder path that does not exist yet: path itself or path with " (1)", " (2)", ... added.</summary>
        public static bool GetValidFoldername(ref string foldername, string path)
        {
            try
            {
                path = path.TrimEnd('\\', '/');
                string candidate = path;
                for (int i = 1; Directory.Exists(candidate) || System.IO.File.Exists(candidate); i++)
                    candidate = path + " (" + i.ToString() + ")";
                Path.GetFullPath(candidate);
                foldername = candidate;
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>Full names of the files in path matching pattern; empty when the folder is missing.</summary>
        public static string[] GetFileList(string path, string pattern)
        {
            if (!Directory.Exists(path))
                return new string[0];
            return Directory.GetFiles(path, pattern);
        }

        public static void DeleteIfExist(string filename)
        {
            if (System.IO.File.Exists(filename))
                System.IO.File.Delete(filename);
        }

        /// <summary>Moves source to destination, replacing it; false when source is missing or the move fails.</summary>
        public static bool MoveIfExist(string source, string destination)
        {
            try
            {
                if (System.IO.File.Exists(source))
                {
                    DeleteIfExist(destination);
                    System.IO.File.Move(source, destination);
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>True when both files exist and have the same MD5 digest.</summary>
        public static bool CompareMD5(string filename1, string filename2)
        {
            try
            {
                byte[] digest1;
                byte[] digest2;
                using (FileStream stream = System.IO.File.OpenRead(filename1))
                    digest1 = MD5.Create().ComputeHash(stream);
                using (FileStream stream = System.IO.File.OpenRead(filename2))
                    digest2 = MD5.Create().ComputeHash(stream);
                return Convert.ToBase64String(digest1) == Convert.ToBase64String(digest2);
            }
            catch
            {
            }
            return false;
        }
    }
}

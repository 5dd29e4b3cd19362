using System;
using System.IO;
using System.Security;

namespace WixGen
{
    class Program
    {
        static void Main(string[] args)
        {
            DirectoryInfo dir;
            // Any argument count other than exactly one falls back to the current directory.
            if (args.Length != 1)
                dir = new DirectoryInfo(Environment.CurrentDirectory);
            else
                dir = new DirectoryInfo(args[0]);

            // Relative path, so the output lands in the working directory, not the scanned folder;
            // when that folder is scanned, the output file is left out of the list.
            string wixFile = "wix.txt";

            var items = dir.GetFiles();
            string wixPath = Path.GetFullPath(wixFile);
            items = Array.FindAll(items, f => f.FullName != wixPath);

            var fileStream = new FileStream(wixFile, FileMode.Create);
            var stream = new StreamWriter(fileStream);

            const string prefix = "file";
            for (int i = 0; i < items.Length; i++)
            {
                // Identifiers follow array order: file0, file1, and so on.
                string id = prefix + i;
                     
                var file = items[i];
                // Names and paths are escaped as XML attribute values, so a quote or ampersand stays valid
                // XML.
                stream.WriteLine("<File Id=\"" + id + "\" Name=\"" + SecurityElement.Escape(file.Name) + "\" Source=\"" + SecurityElement.Escape(file.FullName) + "\" />");
            }

            stream.Close();
            fileStream.Close();
        }
    }
}

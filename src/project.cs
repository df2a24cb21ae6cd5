/*
 * Holds the current project folder, and in the Path setter derives from it the project name and
 * the expected .elf, .hex and _ForDebug.lst paths under its Debug subfolder; the other properties
 * only return those values. Exists checks the folder and then the .elf and .hex files, reporting
 * the first problem through message1.
 */
using System;
using System.Windows.Forms;

namespace Uart_Debug
{
    public static class project
    {
        /// <summary>
        /// Null until Path is first set, which Exists reports as a first run.
        /// </summary>
        private static string projectPath=null;
        private static string projetName;
        private static string listFilePath;
        private static string elfFilePath;
        public static string Path
        {
            get 
            { 
                return project.projectPath; 
            }
            set 
            { 
                project.projectPath = value;
                int pos;
                 // Assigning null stores it but keeps the name and file paths derived from the
                 // previous value.
                 if (projectPath != null)
                {
                    // The name follows the last '\' or '/'; with neither pos is -1 and the whole path
                    // becomes the name. "C:\w\app" gives "C:\w\app\Debug\app.elf".
                    pos = projectPath.LastIndexOfAny(new char[] { '\\', '/' });
                    projetName = projectPath.Substring(pos + 1, projectPath.Length - pos - 1);
                    elfFilePath = projectPath + @"\Debug\" + projetName + ".elf";
                    listFilePath = projectPath + @"\Debug\" + projetName +"_ForDebug.lst";
                    hexFilePath = projectPath + @"\Debug\" + projetName + ".hex"; 
                }
            }
        }
        public static string Name
        {
            get
            {
                return projetName;
            }
        }
        public static string ListFilePath
        {
            get
            {
                return listFilePath;
            }
        }
        public static string ElfFilePath
        {
            get
            {
                return elfFilePath;
            }
        }
        private static string hexFilePath;
        public static string HexFilePath
        {
            get
            {
                return hexFilePath;
            }
        }
        /// <summary>
        /// Returns false at the first failed check, in order: no path, missing folder, missing
        /// .elf, missing .hex. The listing path is never checked here.
        /// </summary>
        public static bool Exists(out string message1)
        {
            bool rt = false;
            if (projectPath == null)
            {
                message1 = "第一次打开调试器";
                return rt;
            }
            if (!System.IO.Directory.Exists(projectPath))
            {
                message1 = "工程目录不存在！";
                return rt;
            }
            if (!System.IO.File.Exists(elfFilePath))
            {
                message1 = "elf文件不存在，请退出调试重新编译！";
                return rt;
            }
            if (!System.IO.File.Exists(hexFilePath))
            {
                message1 = "HEX文件不存在！";
                return rt; 
            }
            message1 = "工程目录与文件正常！";
            rt = true;
            return rt;
        }
    }
}

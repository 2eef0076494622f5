using System;

using Vit.ConsoleUtil;

using System.IO;

namespace VsTool.Cmd
{
    public class FileDelete
    {

        #region 核心删除代码


        [Command("delete")]
        [Remarks("文件删除。参数说明：")]
        [Remarks("-p[--path] 根路径。若不指定则默认为当前路径。 如 /data/a ")]
        [Remarks("-f[--file] 文件查询字符串。 如 *.suo|*.user ")]
        [Remarks("-d[--directory] 文件夹查询字符串。 如 obj|bin|.vs|*.vs ")]
        [Remarks("示例： delete -p \"/data/a\" -f *.suo|*.user ")]
        public static int Delete(params string[] args)
        {
            string path = Environment.CurrentDirectory;

            string[] directory = null;
            string[] files = null;
                     
            	 
            // The short form wins when both -p and --path are passed.
            string arg = ConsoleHelp.GetArg(args, "-p") ?? ConsoleHelp.GetArg(args, "--path");           
            if (!String.IsNullOrEmpty(arg)) {
                path = arg;
            }
            arg = ConsoleHelp.GetArg(args, "-f") ?? ConsoleHelp.GetArg(args, "--file");
            if (!String.IsNullOrEmpty(arg)) {
                // Patterns are separated by '|', and each one is searched separately, so a path
                // matching two patterns is deleted and counted once, by the first.
                files = arg.Split('|');
            }
            arg = ConsoleHelp.GetArg(args, "-d") ?? ConsoleHelp.GetArg(args, "--directory");
            if (!String.IsNullOrEmpty(arg)) {
                directory = arg.Split('|');
            }
           
           
            // Folders are removed before files, so files inside deleted folders are not counted in
            // fileCount.
            int directoryCount = 0;
            if (directory != null) { 
                ConsoleHelp.Log("开始删除文件夹...");

                foreach (var pattern in directory)
                {                
                    // GetDirectories with AllDirectories collects the whole matching list before
                    // any deletion, so a match nested inside an earlier match (bin under bin) is
                    // deleted with its parent, and is then skipped, not counted.
                    foreach (var dir in new DirectoryInfo(path).GetDirectories(pattern, SearchOption.AllDirectories))
                    {
                        if (!Directory.Exists(dir.FullName)) continue;
                        dir.Delete(true);
                        ++directoryCount;
                    }
                }

                ConsoleHelp.Log("删除成功，共删除 " + directoryCount + " 个文件夹");
            }




            int fileCount = 0;
            if (files != null)
            {              
                ConsoleHelp.Log("开始删除文件...");
                foreach (var pattern in files)
                {
                    foreach (var file in new DirectoryInfo(path).GetFiles(pattern, SearchOption.AllDirectories))
                    {
                        file.Delete();
                        ++fileCount;
                    }
                }
                ConsoleHelp.Log("删除成功，共删除 " + fileCount + " 个文件");
            }

            ConsoleHelp.Log("文件删除成功！！！");

            // The result is the total of folders plus files removed; it is 0 when neither -f nor
            // -d is given.
            return fileCount + directoryCount;
        }


        #endregion



    }
}

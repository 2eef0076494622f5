/*
 * Tests the delete command both through Main's dispatch and through FileDelete.Delete directly,
 * each time on a throwaway file tree under a fresh temporary directory.
 */
using System;
using System.IO;

using VsTool.Cmd;
using Xunit;

namespace VsTool.Tests
{
    public class FileDeleteTests
    {
        /// <summary>
        /// Paths are relative to the new root, and each file's parent directories are created
        /// before the empty file is written.
        /// </summary>
        static string MakeTree(params string[] files)
        {
            string root = Directory.CreateTempSubdirectory().FullName;
            foreach (var file in files)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(root, file)));
                File.WriteAllText(Path.Combine(root, file), "");
            }
            return root;
        }

        /// <summary>
        /// Runs once with the short option spellings and once with the long ones.
        /// </summary>
        [Theory]
        [InlineData("-p", "-f", "-d")]
        [InlineData("--path", "--file", "--directory")]
        public void DeleteThroughMainRemovesMatches(string pathArg, string fileArg, string directoryArg)
        {
            string root = MakeTree("a.suo", "x/b.user", "x/keep.cs", "x/obj/c.cs");

            // File patterns are joined with '|' and the directory option names whole directories,
            // so x/obj is deleted along with its contents.
            Assert.Equal(0, Program.Main(new[] { "delete", pathArg, root, fileArg, "*.suo|*.user", directoryArg, "obj" }));

            Assert.Equal(new[] { Path.Combine(root, "x", "keep.cs") }, Directory.GetFileSystemEntries(Path.Combine(root, "x")));
            Assert.False(File.Exists(Path.Combine(root, "a.suo")));
        }

        [Fact]
        public void DeleteWithoutPatternsRemovesNothing()
        {
            string root = MakeTree("a.suo", "obj/c.cs");

            Assert.Equal(0, FileDelete.Delete("-p", root));
            // Nothing is deleted, so the three entries remain: a.suo, obj and obj/c.cs.
            Assert.Equal(3, Directory.GetFileSystemEntries(root, "*", SearchOption.AllDirectories).Length);
        }

        [Fact]
        public void DeleteSkipsMatchNestedInDeletedMatch()
        {
            string root = MakeTree("a/bin/x/bin/c.dll");

            // Deleting a/bin also removes the nested x/bin inside it, so only one match is
            // counted.
            Assert.Equal(1, FileDelete.Delete("-p", root, "-d", "bin"));
            Assert.False(Directory.Exists(Path.Combine(root, "a", "bin")));
        }

        [Fact]
        public void UnknownCommandPrintsUsage()
        {
            var output = new StringWriter();
            // Console output is redirected so the usage text can be read back.
            Console.SetOut(output);

            Assert.NotEqual(0, Program.Main(new[] { "nope" }));
            // The usage listing shows each command name followed by its remarks, each indented
            // four spaces.
            Assert.Contains("delete" + Environment.NewLine + "    文件删除。参数说明：" + Environment.NewLine + "    -p[--path]", output.ToString());
        }
    }
}

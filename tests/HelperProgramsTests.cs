/*
 * Runs two helper programs from the test process and checks what they leave behind. The PDF merge
 * is loaded as an assembly and its static Main is invoked directly with an argument array. The
 * image copier runs as a separate program through TestDb.RunProgram and is checked through its
 * database rows and its image files. Both copier tests use the same image folder and font file two
 * levels above the test's base directory.
 */
using System;
using System.IO;
using System.Reflection;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Enterprise.Tests
{
    /// <summary>
    /// xUnit never runs tests of one collection in parallel, so the two copier tests cannot write
    /// to the shared image folder and font file at the same time.
    /// </summary>
    [Collection("HelperPrograms")]
    public class HelperProgramsTests
    {
        [Fact]
        public void AppendMultiple_MergesPdfsAndThePageCountAddsUp()
        {
            // A GUID in "N" format (32 hex digits, no hyphens) gives each run its own temporary
            // folder, so earlier runs' files cannot change the page count.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "merge" + Guid.NewGuid().ToString("N"))).FullName;
            // Writes a document of the given number of blank pages into the test folder and
            // returns its full path, so the call can be placed straight into the argument list.
            string MakePdf(string name, int pages)
            {
                using (var doc = new PdfDocument())
                {
                    for (int i = 0; i < pages; i++) doc.AddPage();
                    doc.Save(Path.Combine(dir, name));
                }
                return Path.Combine(dir, name);
            }
            // The output path goes last in the arguments, after every input file.
            string output = Path.Combine(dir, "out.pdf");
            // The outer object[] holds Main's parameters and the inner string[] is its args: the
            // two inputs, then the output.
            Assembly.Load("AppendMultiple").GetType("AppendMultiple").GetMethod("Main")
                .Invoke(null, new object[] { new[] { MakePdf("in1.pdf", 2), MakePdf("in2.pdf", 3), output } });

            // Import mode opens the merged file read-only for its pages; 2 + 3 input pages must
            // give 5.
            using (var merged = PdfReader.Open(output, PdfDocumentOpenMode.Import))
                Assert.Equal(5, merged.PageCount);
        }

        [Fact]
        public void CopyImages_AutoCopiesTheCategoryRowsWordsAndImages()
        {
            // Category 100 has two children, 100001 and 100002, both pointing to it through
            // ItemParent, and each child has one word row. Only 100001 has an image besides the
            // category's own.
            TestDb.Create(TestDb.Own("copyimages_test"),
                "CREATE TABLE items (ItemId varchar(50) primary key, ItemString varchar(200), Barcode varchar(50), ItemType varchar(20), ItemCost double, ItemUnit varchar(20), ItemParent varchar(50), ItemDefStore varchar(20), ItemMax double, ItemMin1 double, ItemMin2 double, prop3 varchar(50), ExpDays int, ItemNote varchar(200), ChRange varchar(20), prop1 varchar(50), prop2 varchar(50), prop4 varchar(50), prop5 varchar(50), prop6 varchar(50), isActive int)",
                "CREATE TABLE words (WordId varchar(50), LangId varchar(5), WordString varchar(200), type varchar(20), primary key (WordId, LangId))",
                "INSERT INTO items VALUES ('100','Cat','',0,0,'','0','1',0,0,0,'',0,'','','','','','','',1)," +
                "('100001','Pen','111',1,5,'','100','1',9,2,1,'x',0,'','','','','','','',1),('100002','Ink','222',1,3,'','100','1',9,2,1,'y',0,'','','','','','','',1)",
                "INSERT INTO words VALUES ('100001','ar','قلم','Item'),('100002','ar','حبر','Item')");

            // The program finds its images and font two folders above its own folder.
            string above = Directory.GetParent(Directory.GetParent(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/')).FullName).FullName;
            // The folder is emptied first, so only the two images written below can be copied.
            string images = Directory.CreateDirectory(Path.Combine(above, "copyimages_img")).FullName;
            foreach (string f in Directory.GetFiles(images)) File.Delete(f);
            File.WriteAllText(Path.Combine(images, "100_0.png"), "a");
            File.WriteAllText(Path.Combine(images, "100001_0.png"), "b");
            // The third argument true overwrites a font left by an earlier run.
            File.Copy("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf", Path.Combine(above, "copyimages_font.ttf"), true);

            // Copies category 100 as 200, named Cat2, in the mode "Auto"; the test does not
            // interpret the trailing true/false flags.
            TestDb.RunProgram("CopyImages.exe", AppDomain.CurrentDomain.BaseDirectory, "/copyimages_img/", "100", "200", "Cat", "Cat2", "/copyimages_font.ttf",
                TestDb.Host, TestDb.Own("copyimages_test"), TestDb.User, TestDb.Password, "Auto", "true", "true", "false", "false");

            // Both children are copied under the new parent 200.
            Assert.Equal(2L, TestDb.Scalar(TestDb.Own("copyimages_test"), "SELECT COUNT(*) FROM items WHERE ItemParent = '200'"));
            // A child's number keeps its suffix under the new prefix: 100001 becomes 200001, with
            // the same name.
            Assert.Equal("Pen", TestDb.Scalar(TestDb.Own("copyimages_test"), "SELECT ItemString FROM items WHERE ItemId = '200001'"));
            // The copy's ItemMax is 0, although the source row has 9.
            Assert.Equal(0.0, TestDb.Scalar(TestDb.Own("copyimages_test"), "SELECT ItemMax FROM items WHERE ItemId = '200001'"));
            // Word rows follow the copied ids, so 100002's word is found under 200002.
            Assert.Equal("حبر", TestDb.Scalar(TestDb.Own("copyimages_test"), "SELECT WordString FROM words WHERE WordId = '200002'"));
            Assert.True(File.Exists(Path.Combine(images, "200_0.png")));
            // The copied image keeps the source's content, "b" from 100001_0.png.
            Assert.Equal("b", File.ReadAllText(Path.Combine(images, "200001_0.png")));
        }

        [Fact]
        public void CopyImages_AutoStillCopiesTheImagesAndEndsWhenTheDatabaseCannotBeOpened()
        {
            // TrimEnd('/') is needed because Directory.GetParent on a path ending in a slash
            // returns that same directory, not its parent.
            string above = Directory.GetParent(Directory.GetParent(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/')).FullName).FullName;
            string images = Directory.CreateDirectory(Path.Combine(above, "copyimages_img")).FullName;
            File.WriteAllText(Path.Combine(images, "300_0.png"), "c");
            // The target image is deleted first, so it can exist afterwards only if the program
            // copied it.
            File.Delete(Path.Combine(images, "400_0.png"));
            File.Copy("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf", Path.Combine(above, "copyimages_font.ttf"), true);

            // The database named does not exist.
            TestDb.RunProgram("CopyImages.exe", AppDomain.CurrentDomain.BaseDirectory, "/copyimages_img/", "300", "400", "Cat", "Cat2", "/copyimages_font.ttf",
                TestDb.Host, TestDb.Own("copyimages_none"), TestDb.User, TestDb.Password, "Auto", "true", "true", "false", "false");

            // The image copy happens even though the database cannot be opened, and the run still
            // ends.
            Assert.Equal("c", File.ReadAllText(Path.Combine(images, "400_0.png")));
        }
    }
}

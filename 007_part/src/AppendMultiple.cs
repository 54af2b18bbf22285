/*
 * Merges PDFs named on the command line: every argument but the last is opened for import, and its
 * pages are appended in order to a new document saved at the last argument's path. Any exception
 * prints its message and sets exit code 1.
 */
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;


//Combines multiple PDF files into a single document

class AppendMultiple
{
    public static void Main(string[] args)
    {
        try
        {
            // Needs at least two inputs plus the output path; with fewer it returns quietly with
            // exit code 0.
            if (!(args.Length > 2))
            {
                return;
            }
            using (PdfDocument outputDocument = new PdfDocument())
            {
                // The last argument is skipped here because it names the output file.
                for (int i = 0; i < (args.Length - 1); i++)
                {
                    string filename = args[i];
                    PdfDocument data = PdfReader.Open(filename, PdfDocumentOpenMode.Import);
                    CopyPages(data, outputDocument);
                }
                outputDocument.Save(args[args.Length - 1]);
            }
        }
        catch (System.Exception ex)
        {
            System.Console.Error.WriteLine(ex.Message);
            System.Environment.ExitCode = 1;
        }
    }

    static void CopyPages(PdfDocument from, PdfDocument to)
    {
        for (int i = 0; i < from.PageCount; i++)
        {
            to.AddPage(from.Pages[i]);
        }
    }
}

using System;
using static PDFLibrary;

// Creates a document with a page of text, saves it to the file given, opens that file again and
// prints what it reads back.
class Program
{
	static int Main(string[] args)
	{
		if (args.Length != 1)
		{
			Console.Error.WriteLine("usage: Example <file>");
			return 1;
		}
		Document doc = new Document("Example", 10, false);
		doc.Title = "Hello from PDFLibrary";
		Page page = doc.CreatePage(0);
		PDFFont font = doc.AddFont(PDFFont.StandardFont.Helvetica);
		page.CreateTextObject(null, new Matrix<ContentSpace, PageSpace>(1, 0, 0, 1, 72, 720), "Hello, world", font, 12);
		doc.Save(args[0]);

		Document back = new Document(args[0], true, 10, false);
		Console.WriteLine("Title: " + back.Title);
		foreach (TextObject text in back.GetPage(1).GetTextObjects())
		{
			Console.WriteLine("Text: " + text.Text);
		}
		return 0;
	}
}

// Stand-in for the phone's share sheet, which is not here: it prints the text it is given.
public static class ShareSheet
{
	public static void Share(string text)
	{
		System.Console.WriteLine("Share sheet opens with: " + text);
	}
}

// Stand-in for the share service, which is not rebuilt: it prints that the score is shared.
using System;

public class IntegerMoreGames {
	public static void Share () { Console.WriteLine("share: score shared"); }
}

// Starts the game at its main menu and reads one host command a line (see README).
using System;

var host = new Host();
for (string line; (line = Console.ReadLine()) != null;)
{
	try
	{
		host.Run(line);
	}
	catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
	{
		Console.WriteLine("Bad command: " + line);
	}
}

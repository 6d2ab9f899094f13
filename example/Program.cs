// Starts the game at its main menu and reads one host command a line (see README).
var host = new Host();
for (string line; (line = System.Console.ReadLine()) != null;)
	host.Run(line);

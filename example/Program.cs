using System;
using UnityEngine;

// The start: the game's progress is kept in playerprefs.json in the current folder (delete it to
// start afresh); commands are read one a line until `quit` or the end of input.
PlayerPrefs.File = "playerprefs.json";
Host.Start();
for (string line; (line = Console.ReadLine()) != null && Host.Run(line);) { }

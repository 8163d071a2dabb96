// The start: the part of the host that the Unity engine plays. It builds the scenes, starts at
// scene 0 and reads one command a line from standard input (see README.md).
using System;
using UnityEngine;

Host host = new Host(Console.Out);
string line;
while (!Application.quitCalled && (line = Console.ReadLine()) != null)
{
    host.Run(line);
}

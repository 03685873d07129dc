// The start: plays Unity's part (loads the boot scene, runs frames). The scenes come with the start issue.
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        Console.WriteLine("host: the game's scenes are not registered yet");
        return 0;
    }
}

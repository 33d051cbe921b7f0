/*
 * Event arguments carrying a command string and an action string.
 */
using System;

public class SocketData : EventArgs
{
    public string command { get; set; }

    public string action { get; set; }
}

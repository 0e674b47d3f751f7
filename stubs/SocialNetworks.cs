// Stand-in for the native share plugin, which can't be had: it prints what it would hand to the
// device's share sheet.
using System;

public static class SocialNetworks
{
    public static void ShareURL(string title, string url)
    {
        Console.WriteLine("SocialNetworks.ShareURL: " + title + " " + url);
    }
}

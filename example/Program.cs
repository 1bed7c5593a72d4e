// Creates the DWG thumbnail control as a caller does, points it at the drawing named on the
// command line and prints what the control then reports.
using System;
using DWGTHUMBNAILLib;

internal static class Program
{
  private static int Main(string[] args)
  {
    if (args.Length != 1)
    {
      Console.Error.WriteLine("usage: Example.exe <drawing.dwg>");
      return 2;
    }
    DwgThumbnail thumbnail = new DwgThumbnail();
    thumbnail.DwgFileName = args[0];
    thumbnail.BitmapBackColor = 0x00FFFFFF; // OLE colors are 0x00BBGGRR: white
    thumbnail.BorderStyle = 1;
    thumbnail.StretchBltMode = 4; // HALFTONE
    thumbnail.TooltipText = "Preview of " + args[0];
    thumbnail.ShowTooltip = true;
    thumbnail.Refresh();
    Console.WriteLine("DwgFileName:     " + thumbnail.DwgFileName);
    Console.WriteLine("BitmapBackColor: 0x" + thumbnail.BitmapBackColor.ToString("X6"));
    Console.WriteLine("BorderStyle:     " + thumbnail.BorderStyle);
    Console.WriteLine("StretchBltMode:  " + thumbnail.StretchBltMode);
    Console.WriteLine("TooltipText:     " + thumbnail.TooltipText);
    Console.WriteLine("ShowTooltip:     " + thumbnail.ShowTooltip);
    return 0;
  }
}

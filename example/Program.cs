// The start: plays the engine's part for one results screen.
//   dotnet run --project example -- <Level_complete|Level_failed> [field=value ...] [click=<object name>]
using UnityEngine;

if (args.Length == 0 || args[0] is not ("Level_complete" or "Level_failed"))
{
    Console.WriteLine("usage: <Level_complete|Level_failed> [field=value ...] [click=<object name>]");
    return 1;
}
PlayerPrefs.UseFile("PlayerPrefs.txt");
string click = null;
foreach (var arg in args.Skip(1))
{
    var part = arg.Split('=', 2);
    // currentlevel is the one field looked up on JControlledCar; any other name goes to globalVar,
    // where "click" finds nothing.
    var field = part[0] == "currentlevel" ? typeof(JControlledCar).GetField("currentlevel") : typeof(globalVar).GetField(part[0]);
    // Checked before the field test, so "click" is not rejected for having no field.
    if (part.Length == 2 && part[0] == "click")
    {
        click = part[1];
    }
    else if (field == null || part.Length < 2 || !int.TryParse(part[1], out var value))
    {
        Console.WriteLine($"not a figure: {arg} (give a globalVar field or currentlevel, as name=number)");
        return 1;
    }
    else
    {
        // A null target because both classes hold static int fields.
        field.SetValue(null, value);
    }
}

Engine.Load(args[0]);
Engine.Frame();
// With no click, nothing is pressed and the run still succeeds.
var pressed = click == null || Engine.Press(click);
if (!pressed)
{
    Console.WriteLine($"no object named {click} in the scene");
}
// Only a press that loads a scene changes loadedLevelName; otherwise it still equals the argument
// and shows "none".
Console.WriteLine("level loaded: " + (Application.loadedLevelName == args[0] ? "none" : Application.loadedLevelName));
Console.WriteLine("Loading.levelName: " + (Loading.levelName ?? "none"));
// Writes to PlayerPrefs.txt, which the next run reads back.
PlayerPrefs.Save();
return pressed ? 0 : 1;

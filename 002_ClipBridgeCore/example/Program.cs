// Searches clipboard history with ClipSearch.Filter: each line of standard input is one text entry,
// the first line copied first; prints the matching lines, best match first.
// Usage: dotnet run --project 002_ClipBridgeCore/example -- <query> [All|History|Text|File|Template]
using ClipBridge.Core;

if (args.Length is 0 or > 2)
{
    Console.Error.WriteLine("usage: <query> [All|History|Text|File|Template]  (entries on standard input)");
    return 2;
}

var filter = args.Length == 2 ? Enum.Parse<ClipEntryFilter>(args[1], ignoreCase: true) : ClipEntryFilter.All;
var start = DateTimeOffset.UnixEpoch;
var entries = new List<ClipEntry>();
string? line;
while ((line = Console.In.ReadLine()) is not null)
{
    var copiedAt = start.AddMinutes(entries.Count);
    entries.Add(new ClipEntry($"e{entries.Count + 1}", ClipEntryKind.Text, line, line,
        null, null, "text/plain", null, line.Length, copiedAt, copiedAt, false));
}

foreach (var entry in ClipSearch.Filter(entries, args[0], filter))
    Console.WriteLine(entry.Text);
return 0;

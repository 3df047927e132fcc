// The stand-in phone's console: starts the app, then runs what is typed (see the README).
using System.Collections.Concurrent;

var api = args.SkipWhile(a => a != "--api").Skip(1).FirstOrDefault();
var phone = new Device.Phone(api);
var typed = new BlockingCollection<string>();
new Thread(() =>
{
    string line;
    while ((line = Console.ReadLine()) != null) typed.Add(line);
    typed.Add("quit");
}) { IsBackground = true }.Start();

phone.Start();
for (string line = null; line != "quit";)
    if (!phone.Step(100) && typed.TryTake(out line) && line != "quit")
        phone.Do(line);
while (phone.Step(1000)) { }

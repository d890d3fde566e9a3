// An example host that plays the device: starts the provider's stand-in and the launcher activity, prints each screen's
// rows, taps the rows given (1-based, one per screen) and waits for the recording. Args: [channel] [programme] [data file]
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

ProviderServer server = new ProviderServer(args.Length > 2 ? args[2] : Path.Combine(AppContext.BaseDirectory, "sample.json"));
server.Login();
Type launcher = Assembly.Load("IPTVStreamPlayer").GetTypes().First(type => type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
Application.Context.StartActivity(new Intent(Application.Context, launcher));
for (int screen = 0; screen < 2; screen++)
{
    Activity top = Activity.Started.Last();
    Console.WriteLine(top.GetType().GetCustomAttribute<ActivityAttribute>().Label + ":");
    var rows = top.ContentView.Tree().OfType<RecyclerView>().First().Children;
    for (int row = 0; row < rows.Count; row++)
    {
        Console.WriteLine($"  {row + 1}. " + string.Join(" | ", rows[row].Tree().Select(view => (view as TextView)?.Text ?? (view as ImageView)?.Picture).Where(text => text != null)));
    }
    if (args.Length <= screen)
    {
        return;
    }
    rows[int.Parse(args[screen]) - 1].PerformClick();
}
var notifications = ((NotificationManager)Application.Context.GetSystemService(Context.NotificationService)).Notifications;
SpinWait.SpinUntil(() => notifications.Values.Any(notification => notification.Text != null), TimeSpan.FromMinutes(10));
foreach (Notification notification in notifications.Values)
{
    Console.WriteLine(notification.Title + ": " + notification.Text);
}
FileInfo recording = new DirectoryInfo(Context.StorageRoot + "ISPRecording").GetFiles().OrderBy(file => file.LastWriteTime).Last();
Console.WriteLine($"{recording.FullName} ({recording.Length} bytes)");

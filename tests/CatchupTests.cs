/*
 * Runs the app's screens against the local ProviderServer: it starts the launcher activity, reads
 * each row's texts from the RecyclerView's children, taps rows and waits on the notification map
 * for the background recording. Both tests share one server and one ISP preferences file, so each
 * calls Login first to set the password it needs.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using IPTVStreamPlayer;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;

public class CatchupTests
{
    static ProviderServer server = new ProviderServer("sample.json");

    static List<View> StartLauncher()
    {
        Application.Context.StartActivity(new Intent(Application.Context, typeof(Catchup).Assembly.GetTypes().Single(type => type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)));
        return Rows();
    }

    static List<View> Rows() => Activity.Started.Last().FindViewById<RecyclerView>(Resource.Id.recview).Children;

    static string Texts(View row) => string.Join(" ", row.Tree().Select(view => (view as TextView)?.Text ?? (view as ImageView)?.Picture).Where(text => text != null));

    [Fact]
    public void RecordsAnArchivedProgrammeTappedOnTheChannelList()
    {
        string recordings = Context.StorageRoot + "ISPRecording";
        if (Directory.Exists(recordings))
        {
            Directory.Delete(recordings, true);
        }
        server.Login();
        List<View> channels = StartLauncher();
        Assert.Equal(new[] { "1 ic_tv_play News 24", "3 ic_tv_play Sport One" }, channels.Select(Texts));
        channels[0].PerformClick();
        List<View> programmes = Rows();
        Assert.Equal(new[] { "Morning News 08:00 - 08:30", "Weather 08:30 - 08:45" }, programmes.Select(Texts));
        programmes[1].PerformClick();
        var notifications = ((NotificationManager)Application.Context.GetSystemService(Context.NotificationService)).Notifications;
        Assert.True(SpinWait.SpinUntil(() => notifications[100].Text == "Recording Completed", 10000));
        // Weather runs from 08:30 to 08:45, so ItemClick asks for 15 minutes, and the server sends
        // 15 × 1024 = 15360 bytes.
        Assert.Equal(15 * 1024, new FileInfo(Directory.GetFiles(recordings, "Weather_*.ts").Single()).Length);
        // Address reads the preferences again on each call, so the next timeshift URL carries the
        // wrong password and the server answers 404.
        server.Login("wrong");
        programmes[0].PerformClick();
        Assert.True(SpinWait.SpinUntil(() => notifications[100].Text?.StartsWith("Recording Failed") == true, 10000));
    }

    [Fact]
    public void WrongPasswordLeavesTheChannelListEmpty()
    {
        server.Login("wrong");
        // The server answers 404, GetStringAsync throws, and the catch in Catchup leaves zero
        // rows.
        Assert.Empty(StartLauncher());
    }
}

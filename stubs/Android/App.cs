// Stand-in for the Android host's app, content, OS and notification classes: only the members that the app calls, doing their work on this machine.
using Android.OS;
using Android.Views;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Android.App
{
    public class ActivityAttribute : Attribute
    {
        public string Label;
        public bool MainLauncher;
    }

    public class Activity : Content.Context
    {
        public static List<Activity> Started = new List<Activity>();
        public Content.Intent Intent;
        public View ContentView;

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        public void SetContentView(int layoutResID) => ContentView = LayoutInflater.From(this).Inflate(layoutResID, null, false);

        public T FindViewById<T>(int id) where T : View => ContentView.FindViewById<T>(id);

        internal void Create(Content.Intent intent)
        {
            Intent = intent;
            Started.Add(this);
            OnCreate(null);
        }
    }

    public class Application : Content.Context
    {
        public static Content.Context Context = new Application();
    }

    public enum NotificationImportance { Low }

    public class NotificationChannel
    {
        public NotificationChannel(string id, string name, NotificationImportance importance) { }
    }

    public record Notification
    {
        public string Title, Text;
        public int ProgressMax, Progress;
        public bool Indeterminate;
    }

    public class NotificationManager
    {
        public ConcurrentDictionary<int, Notification> Notifications = new ConcurrentDictionary<int, Notification>();

        public void CreateNotificationChannel(NotificationChannel channel) { }

        public void Notify(int id, Notification notification) => Notifications[id] = notification;
    }
}

namespace Android.Content
{
    public enum FileCreationMode { Private }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
    }

    public class Context
    {
        public const string NotificationService = "notification";
        public static string StorageRoot = "/tmp/storage/emul/0/", DataDir = "/tmp/storage/data/";
        static App.NotificationManager notificationManager = new App.NotificationManager();

        public object GetSystemService(string name) => name == NotificationService ? notificationManager : null;

        /// <summary>
        /// The type argument is ignored here and the folder is not created; Android gives a
        /// subfolder named after the type and creates the folder.
        /// </summary>
        public Java.IO.File GetExternalFilesDir(string type) => new Java.IO.File(StorageRoot + "Android/data/" + GetType().Assembly.GetName().Name + "/files");

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            string file = DataDir + "shared_prefs/" + name + ".xml";
            return new Preferences { map = File.Exists(file) ? XElement.Load(file).Elements("string").ToDictionary(e => (string)e.Attribute("name"), e => e.Value) : new Dictionary<string, string>() };
        }

        /// <summary>
        /// Builds the activity and runs its OnCreate on the calling thread before returning, while
        /// Android only queues the start and runs OnCreate later on the main thread.
        /// </summary>
        public void StartActivity(Intent intent) => ((App.Activity)Activator.CreateInstance(intent.type)).Create(intent);

        class Preferences : ISharedPreferences
        {
            internal Dictionary<string, string> map;

            public string GetString(string key, string defValue) => map.TryGetValue(key, out string value) ? value : defValue;
        }
    }

    public class Intent
    {
        internal Type type;
        Dictionary<string, int> extras = new Dictionary<string, int>();

        public Intent(Context packageContext, Type type) => this.type = type;

        public Intent PutExtra(string name, int value)
        {
            extras[name] = value;
            return this;
        }

        public int GetIntExtra(string name, int defaultValue) => extras.TryGetValue(name, out int value) ? value : defaultValue;
    }
}

namespace Android.OS
{
    public class Bundle { }

    public enum BuildVersionCodes { O = 26 }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt = (BuildVersionCodes)35;
        }
    }

    public abstract class AsyncTask<TParams, TProgress, TResult>
    {
        protected virtual void OnPreExecute() { }

        protected abstract TResult RunInBackground(params TParams[] @params);

        protected virtual void OnProgressUpdate(params TProgress[] values) { }

        protected virtual void OnPostExecute(TResult result) { }

        /// <summary>
        /// Calls OnProgressUpdate on the background thread, unlike Android, which posts it to the
        /// UI thread.
        /// </summary>
        protected void PublishProgress(params TProgress[] values) => OnProgressUpdate(values);

        public AsyncTask<TParams, TProgress, TResult> Execute(params TParams[] @params)
        {
            OnPreExecute();
            // OnPostExecute runs on the thread-pool thread right after RunInBackground, while
            // Android's AsyncTask runs it on the UI thread.
            Task.Run(() => OnPostExecute(RunInBackground(@params)));
            return this;
        }
    }
}

namespace AndroidX.Core.App
{
    using Android.App;

    public class NotificationCompat
    {
        public class Builder
        {
            Notification notification = new Notification();

            public Builder(Android.Content.Context context, string channelId) { }

            public Builder SetContentTitle(string title) => Set(notification with { Title = title });

            public Builder SetContentText(string text) => Set(notification with { Text = text });

            public Builder SetProgress(int max, int progress, bool indeterminate) => Set(notification with { ProgressMax = max, Progress = progress, Indeterminate = indeterminate });

            public Builder SetChannelId(string channelId) => this;

            public Builder SetSmallIcon(int icon) => this;

            public Builder SetSound(object sound) => this;

            public Builder SetAutoCancel(bool autoCancel) => this;

            public Notification Build() => notification;

            Builder Set(Notification changed)
            {
                notification = changed;
                return this;
            }
        }
    }
}

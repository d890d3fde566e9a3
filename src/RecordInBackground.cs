/*
 * Records a stream URL to a file on external storage on a background thread while showing an
 * ongoing notification. OnPreExecute posts an indeterminate progress notification. RunInBackground
 * copies bytes from the URL to a timestamped file and publishes progress after each read.
 * OnPostExecute then sets the notification text to success or to the error message. The parameters
 * are the URL, an integer bit-rate multiplier and a file-name prefix.
 */
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Core.App;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace IPTVStreamPlayer
{
    public class RecordInBackground : AsyncTask<string, string, string>
    {
        Context context;
        NotificationCompat.Builder notificationBuilder;
        NotificationManager notificationManager;
        /// <summary>
        /// Every Notify call reuses this id, so each update replaces the same notification instead
        /// of adding a new one.
        /// </summary>
        int id = 100;
        string CHANNEL_ID = "ISP";
        public RecordInBackground(Context context)
        {
            this.context = context;
        }

        protected override void OnPreExecute()
        {
            notificationManager = ((NotificationManager)context.GetSystemService(Context.NotificationService));
            notificationBuilder = new NotificationCompat.Builder(context, CHANNEL_ID)
            .SetProgress(0, 0, true)
                .SetContentTitle("Recording in progress")
                .SetSmallIcon(Resource.Drawable.ic_recordingicon)
                .SetSound(null)
                .SetChannelId(CHANNEL_ID)
                .SetAutoCancel(true);
            // Notification channels exist only from API 26, so the channel is created only there.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                NotificationChannel channel = new NotificationChannel(CHANNEL_ID, "name", NotificationImportance.Low);
                notificationManager.CreateNotificationChannel(channel);
            }
            notificationManager.Notify(id, notificationBuilder.Build());
            base.OnPreExecute();

        }

        protected override void OnProgressUpdate(params string[] values)
        {
            base.OnProgressUpdate(values);
            // Progress stays indeterminate, so the published value is not shown.
            notificationBuilder.SetProgress(0, 0, true);
            notificationManager.Notify(id, notificationBuilder.Build());
        }

        protected override void OnPostExecute([AllowNull] string result)
        {
            // A null result means the copy finished without an exception; any other value is the
            // exception message.
            notificationBuilder.SetContentText(result == null ? "Recording Completed" : "Recording Failed: " + result);
            notificationBuilder.SetProgress(0, 0, false);
            notificationManager.Notify(id, notificationBuilder.Build());
        }

        protected override string RunInBackground(params string[] @params)
        {
            // Used only as the buffered stream's buffer size; a multiplier of "2" gives 8,000,000
            // bytes.
            int BIT_RATE = 4000000 * int.Parse(@params[1]);
            // Keeps the first 20 characters of the app's external files path and appends the
            // folder name; Remove throws if that path is shorter than 20 characters.
            string path = context.GetExternalFilesDir("").ToString().Remove(20, context.GetExternalFilesDir("").ToString().Length - 20) + "ISPRecording";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            string fileLoc = System.IO.Path.Combine(path, @params[2] + "_" + DateTime.Now.ToString("yyyy_MMM_dd_HH_mm_ss") + GlobalVariables.recExt);
            Java.IO.InputStream input = null;
            Java.IO.OutputStream output = null;
            try
            {
                int count;
                const int bufferSize = 65536;
                Java.Net.URL url = new Java.Net.URL(@params[0]);
                Java.Net.URLConnection conexion = url.OpenConnection();
                conexion.Connect();
                int lenghtOfFile = conexion.ContentLength;

                input = new Java.IO.BufferedInputStream(url.OpenStream(), BIT_RATE);
                output = new Java.IO.FileOutputStream(fileLoc);
                byte[] data = new byte[bufferSize*10];
                long total = 0;
                // Read returns -1 only when the server ends the stream.
                while ((count = input.Read(data)) != -1)
                {
                    total += count;
                    //publishing the progress....    
                    PublishProgress(((int)(total / 100 / bufferSize)).ToString());
                    output.Write(data, 0, count);
                }

                output.Flush();
            }
            catch (Exception exception)
            {
                // The partly written file is left in place.
                return exception.Message;
            }
            finally
            {
                // Runs on both paths; the null checks cover a failure before either stream was
                // opened.
                output?.Close();
                input?.Close();
            }
            return null;
        }
    }
}

/*
 * Loads the provider's live streams once in OnCreate, keeps those with tv_archive equal to 1, and
 * hands the list to the adapter. ItemClick maps a tapped position back into the same filtered list
 * and starts CatchupDateList with that channel's stream_id as an int extra.
 */
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.RecyclerView.Widget;
using IPTVStreamPlayer.Activitys;
using IPTVStreamPlayer.Adapters;
using IPTVStreamPlayer.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IPTVStreamPlayer
{
    /// <summary>
    /// Lists the live channels that keep an archive; a tapped channel opens its programmes.
    /// </summary>
    [Activity(Label = "Catchup", MainLauncher = true)]
    public class Catchup : Activity
    {
        List<AvailableChannels> availableChannels = new List<AvailableChannels>();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_catchup);
            RecyclerView recview = FindViewById<RecyclerView>(Resource.Id.recview);
            // A rejected login (GetStringAsync throws on an error status), unreadable JSON or a
            // null result all end in the catch, leaving zero rows, so ItemClick is never reached
            // with an empty list.
            try
            {
                availableChannels = GlobalVariables.PlayerApi<List<AvailableChannels>>(this, "get_live_streams").Where(x => x.tv_archive == 1).ToList();
            }
            catch (Exception)
            {
                // A failed load leaves the list empty.
            }
            recview.SetAdapter(new AdapterCatchupRecycler(this, recview, availableChannels));
        }

        public void ItemClick(int position)
        {
            Intent intent = new Intent(this, typeof(CatchupDateList));
            intent.PutExtra("stream_id", availableChannels[position].stream_id);
            StartActivity(intent);
        }
    }
}

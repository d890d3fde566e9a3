/*
 * Finds a row's txtChannel and txtTIme text views once, when the holder is built, so binding can
 * set them without searching the row again.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace IPTVStreamPlayer.Adapters
{
    public class CatchupDateRecyclerViewHolder : RecyclerView.ViewHolder
    {
        public TextView txtChannel;
        public TextView txtTIme;

        public CatchupDateRecyclerViewHolder(View itemView) : base(itemView)
        {
            txtChannel = itemView.FindViewById<TextView>(Resource.Id.txtChannel);
            txtTIme = itemView.FindViewById<TextView>(Resource.Id.txtTIme);
        }
    }
}

/*
 * Finds a row's txtChannel and txtNo text views and its imgPic image once, when the holder is
 * built, so binding can fill them without searching the row again.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace IPTVStreamPlayer.Adapters
{
    public class CatchupRecyclerViewHolder : RecyclerView.ViewHolder
    {
        public TextView txtChannel;
        public TextView txtNo;
        public ImageView imgPic;

        public CatchupRecyclerViewHolder(View itemView) : base(itemView)
        {
            txtChannel = itemView.FindViewById<TextView>(Resource.Id.txtChannel);
            txtNo = itemView.FindViewById<TextView>(Resource.Id.txtNo);
            imgPic = itemView.FindViewById<ImageView>(Resource.Id.imgPic);
        }
    }
}

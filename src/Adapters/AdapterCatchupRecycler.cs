/*
 * Binds a list of channels to RecyclerView rows, each showing the channel name, its number and an
 * icon loaded by Picasso. A tap on a row is passed to the host's ItemClick with that row's adapter
 * position, so the context given to the constructor must be a Catchup.
 */
using Android.Content;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using IPTVStreamPlayer.Model;
using Square.Picasso;
using System;
using System.Collections.Generic;

namespace IPTVStreamPlayer.Adapters
{
    public class AdapterCatchupRecycler : RecyclerView.Adapter
    {
        private Context context;
        List<AvailableChannels> availableChannels = new List<AvailableChannels>();
        private RecyclerView recview;

        public AdapterCatchupRecycler(Context _context, RecyclerView _recview, List<AvailableChannels> _availableChannels)
        {
            availableChannels = _availableChannels;
            context = _context;
            recview = _recview;
        }
        public override int ItemCount
        {
            get { return availableChannels.Count; }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            CatchupRecyclerViewHolder vh = holder as CatchupRecyclerViewHolder;
            // Marks the holder as not recyclable, so RecyclerView does not put it back in its pool
            // for reuse.
            vh.IsRecyclable = false;
            vh.txtChannel.Text = availableChannels[position].name;
            vh.txtNo.Text = availableChannels[position].num.ToString();
            // A blank icon URL skips Picasso and sets the default drawable directly; with a URL,
            // the same drawable shows while loading and on failure.
            if (!string.IsNullOrWhiteSpace(availableChannels[position].stream_icon))
            {
                Picasso.Get().Load(availableChannels[position].stream_icon).Placeholder(Resource.Drawable.ic_tv_play).
                    Error(Resource.Drawable.ic_tv_play).Into(vh.imgPic);
            }
            else
            {
                vh.imgPic.SetImageResource(Resource.Drawable.ic_tv_play);
            }

            // Removing before adding keeps exactly one handler on a view that is bound again, so
            // one tap raises one ItemClick.
            vh.ItemView.Click -= ItemView_Click;
            vh.ItemView.Click += ItemView_Click;
        }

        /// <summary>
        /// The position is read from the clicked view when the tap happens, not captured at bind
        /// time; the cast throws if the context is not a Catchup.
        /// </summary>
        void ItemView_Click(object sender, EventArgs e)
        {
            ((Catchup)context).ItemClick(recview.GetChildAdapterPosition((View)sender));
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            LayoutInflater inflater = LayoutInflater.From(parent.Context);
            // Passing false leaves attaching the row to the RecyclerView, while parent still
            // supplies the layout parameters.
            View itemView = inflater.Inflate(Resource.Layout.CatchupRowLayout, parent, false);
            return new CatchupRecyclerViewHolder(itemView);
        }
    }
}

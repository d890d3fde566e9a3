/*
 * Shows a list of ShowList entries as RecyclerView rows, each inflated from row_catchup_date and
 * filled with the entry's title and fromto text. A tap on a row is passed to the hosting
 * CatchupDateList through a cast of the stored context, with the row's adapter position looked up
 * in the stored RecyclerView, so that context must be a CatchupDateList.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using IPTVStreamPlayer.Activitys;
using IPTVStreamPlayer.Model;
using System;
using System.Collections.Generic;

namespace IPTVStreamPlayer.Adapters
{
    public class AdapterCatchupDateRecycler : RecyclerView.Adapter
    {
        Android.Content.Context context;
        RecyclerView recview;
        List<ShowList> showLists = new List<ShowList>();

        public AdapterCatchupDateRecycler(Android.Content.Context _context, RecyclerView _recview, List<ShowList> _showLists)
        {
            showLists = _showLists;
            context = _context;
            recview = _recview;
        }

        public override int ItemCount
        {
            get
            {
                return showLists.Count;
            }
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            CatchupDateRecyclerViewHolder catchupDateRecyclerViewHolder = holder as CatchupDateRecyclerViewHolder;
            catchupDateRecyclerViewHolder.txtChannel.Text = "";
            catchupDateRecyclerViewHolder.txtChannel.Text = showLists[position].title;
            catchupDateRecyclerViewHolder.txtTIme.Text = showLists[position].fromto;

            // Removing the handler before adding it stops a recycled row from calling ItemClick
            // once for every earlier bind.
            catchupDateRecyclerViewHolder.ItemView.Click -= ItemView_Click;
            catchupDateRecyclerViewHolder.ItemView.Click += ItemView_Click;
        }
        /// <summary>
        /// The position is read from the tapped view at click time, not captured at bind time, so
        /// it follows the row's current place.
        /// </summary>
        void ItemView_Click(object sender, EventArgs e)
        {
            ((CatchupDateList)context).ItemClick(recview.GetChildAdapterPosition((View)sender));
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            LayoutInflater inflater = LayoutInflater.From(parent.Context);
            View itemView = inflater.Inflate(Resource.Layout.row_catchup_date, parent, false);
            return new CatchupDateRecyclerViewHolder(itemView);
        }
    }
}

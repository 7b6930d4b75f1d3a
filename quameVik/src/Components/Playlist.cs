/*
 * Keeps a named list of media URLs for a WMPPlayer and mirrors additions, removals and clears into
 * the player's own playlist when that playlist carries this list's name. Two lists hold the same
 * URLs: _iUrls keeps insertion order and backs Count, Urls, GetItem and GetIndex, while _allUrls
 * is the order the shuffle methods reorder and walk. The shuffle methods step through _allUrls but
 * return positions in _iUrls, so callers index the insertion order with the result. Add, Insert,
 * Remove and Clear raise PlayListCountChange after changing the lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace quameVik.Components
{
    public partial class Playlist
    {

        public event EventHandler PlayListCountChange;

        public Playlist(string playlistName, WMPPlayer player) : this(playlistName, player, PlaylistType.Local) {
                
        }


        public Playlist(string playlistName, WMPPlayer player, PlaylistType type)
        {
            _name = playlistName;
            _wplayer = player;
            _type = type;
            _iUrls = new List<string>();
            _allUrls = new List<string>();
        }

        private List<string> _allUrls ;

        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private PlaylistType _type;

        /// <summary>
        /// Exposed as object; the setter converts the value with Conversions.ToInteger and casts
        /// the result to PlaylistType.
        /// </summary>
        public object Type
        {
            get { return _type; }
            set { _type = (PlaylistType)Conversions.ToInteger(value); }
        }

        public string[] Urls{
            get { return _iUrls.ToArray(); }
        }

        private List<string> _iUrls;     

        public int Count
        {
            get { return _iUrls.Count; }
        }
        private WMPPlayer _wplayer  = null;

        /// <summary>
        /// A URL already in _iUrls is ignored and raises no event; when the player's current
        /// playlist has this list's name, a placeholder media built from noUrlFormat is appended
        /// there so the player's list also gains an item.
        /// </summary>
        public void Add(string url){

            if (_iUrls.Contains(url))
                return;

            _iUrls.Add(url);

            _allUrls.Add(url);

            if (Operators.CompareString(this.Name, _wplayer.wmpPlaylist.name, false) == 0)
            {
                _wplayer.wmpPlaylist.appendItem(_wplayer.NewMedia(_wplayer.noUrlFormat));
            }

            if (PlayListCountChange != null)
            {
                PlayListCountChange(this, new EventArgs());
            }

        }

        /// <summary>
        /// Same rules as Add, but the URL goes to position index in both lists; List.Insert throws
        /// if index is negative or greater than Count.
        /// </summary>
        public void Insert(int index, string url) {

            if (_iUrls.Contains(url))
                return;

            _iUrls.Insert(index, url);
            _allUrls.Insert(index, url);

            if (Operators.CompareString(this.Name, _wplayer.wmpPlaylist.name, false) == 0)
            {
                _wplayer.wmpPlaylist.appendItem(_wplayer.NewMedia(_wplayer.noUrlFormat));
            }

            if (PlayListCountChange != null)
            {
                PlayListCountChange(this, new EventArgs());
            }
        }

        /// <summary>
        /// Finds the first case-sensitive match at position t in _iUrls and, if the player's
        /// current user playlist has this list's name, removes the player item at that same
        /// position t; any exception from the player is swallowed so the local lists are still
        /// updated.
        /// </summary>
        public void Remove(string url) {

            string strUrl = string.Empty; 

            for (int t = 0; t <= (_iUrls.Count - 1); t++)
            {
                if (Operators.CompareString(_iUrls[t], url, false) != 0)
                    continue;

                strUrl = url;

                try
                {
                    if (Operators.CompareString(this.Name, _wplayer.CurrentUserPlaylist.Name, false) == 0)
                    {
                        WMPMedia media = _wplayer.wmpPlaylist.get_Item(t);
                        _wplayer.wmpPlaylist.removeItem(media);
                    }
                }
                catch (Exception)
                {

                }
                break;
            }

            // strUrl is only set when a match was found, so an absent URL changes nothing and
            // raises no event.
            if (strUrl.Length > 0)
            {
                _iUrls.Remove(url);
                _allUrls.Remove(url);

                if (PlayListCountChange != null)
                {
                    PlayListCountChange(this, new EventArgs());
                }
            }

        }

        /// <summary>
        /// Raises PlayListCountChange even when the lists were already empty.
        /// </summary>
        public void Clear(){

            this._iUrls.Clear();

            _allUrls.Clear();

            if (Operators.CompareString(this.Name, _wplayer.wmpPlaylist.name, false) == 0)
            {
                _wplayer.wmpPlaylist.clear();
            }

            if (PlayListCountChange != null)
                PlayListCountChange(this, new EventArgs());

        }


        /// <summary>
        /// An index past the last entry yields an empty string.
        /// </summary>
        public string GetItem(int index){

            string url = "";
            if (index > _iUrls.Count - 1)
            {
                return url;
            }
            url = _iUrls[(int)index];

            return url;
        }

        /// <summary>
        /// Indexes past the end are ignored; only _iUrls changes, so _allUrls keeps the old URL at
        /// its position.
        /// </summary>
        public void SetItem(int index, string url)
        {
            if (index <= _iUrls.Count - 1)
            {
                _iUrls[(int)index] = url;
            }
        }

        /// <summary>
        /// Case-sensitive linear search of _iUrls; returns the boxed position, or -1 when the URL
        /// is absent.
        /// </summary>
        public object GetIndex(string url){

                  int indexint = -1;
                  for (int t = 0; t <= (_iUrls.Count - 1); t++)
                  {
                      if (Operators.CompareString(_iUrls[t], url, false) == 0)
                      {
                          indexint = t;
                          break;
                      }
                  }         
                
            return indexint;
        }
        
        private int IndexOfAllUrls(string url)
        {
            int index = -1;
            for (int t = 0; t <= (_allUrls.Count - 1); t++)
            {
                if ((Operators.CompareString(_allUrls[t], url, false) == 0))
                {
                    index = t;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Takes the entry after strCurUrl in _allUrls (wrapping to 0), swaps it with one up to
        /// ceil(Count/2)-1 places further on, and returns the _iUrls position of the entry that
        /// lands there.
        /// </summary>
        public int GetNextShufferIndex(string strCurUrl)
        {
            int index;
            int nextIndex;
            string ob;
            string oa;

            index = this.IndexOfAllUrls(strCurUrl) + 1;

            if (index > _allUrls.Count - 1)
                index = index - _allUrls.Count;

            // With one or two URLs no swap happens and the _allUrls position is returned directly.
            if (_allUrls.Count <= 2)
                return index;

            // For 5 URLs limit is 3, so rd.Next adds 0, 1 or 2; offset 0 leaves the order
            // unchanged.
            int limit = (int)Math.Round(Math.Ceiling((double)_allUrls.Count / 2));

            // Seeding with the current second means calls within the same second draw the same
            // offset.
            Random rd = new Random(DateTime.Now.Second);
            nextIndex = index + rd.Next(0, limit);
            // Wraps past the end, e.g. index 4 of 5 plus offset 2 gives 6, then 1.
            if (nextIndex > _allUrls.Count - 1)
                nextIndex = nextIndex - _allUrls.Count;

            ob = _allUrls[index];
            oa = _allUrls[nextIndex];

            // Removing both entries and reinserting them, lower position first, swaps them; e.g.
            // with index 2 and nextIndex 4, oa goes to 2 and ob to 4.
            if (index < nextIndex)
            {
                _allUrls.Remove(ob);
                _allUrls.Remove(oa);
                _allUrls.Insert(index, oa);
                _allUrls.Insert(nextIndex, ob);
            }
            else if (index > nextIndex)
            {
                _allUrls.Remove(ob);
                _allUrls.Remove(oa);
                _allUrls.Insert(nextIndex, ob);
                _allUrls.Insert(index, oa);
            }

            // oa now sits at index, so its _iUrls position is the track to play.
            index = Convert.ToInt32(GetIndex(oa));

            return index;
        }

        /// <summary>
        /// Steps back one entry in _allUrls without reshuffling; a current URL at position 0, or
        /// one not found (giving -2), wraps to the last entry.
        /// </summary>
        public int GetPrevShufferIndex(string strCurUrl)
        {
            int index;

            index = this.IndexOfAllUrls(strCurUrl) - 1;

            if (index < 0)
            {
                index = this._allUrls.Count - 1;
            }
            return Convert.ToInt32(GetIndex(this._allUrls[index]));
        }
    }
}

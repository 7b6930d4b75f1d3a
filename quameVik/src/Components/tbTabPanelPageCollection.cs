/*
 * Keeps an ordered list of tbTabPanelPage objects for one tbTabPanel owner and keeps the owner in
 * step with it. Every public Add overload funnels into one private Add that wires the page's
 * PageInvalidate event, binds the page to the owner, places it in the list and then has the owner
 * add its control. Removal goes through Remove, RemoveAt or RemoveWithoutLayout, which differ in
 * how much of the owner they touch. Pages can be looked up by position or by name.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;

namespace quameVik.Components
{
    [ToolboxItem(false)]
    public class tbTabPanelPageCollection : CollectionBase
    {
        private tbTabPanel m_owner;
        /// <summary>
        /// True only while Clear is running, so code that reads IsClrearPages can tell a bulk clear
        /// from a single removal.
        /// </summary>
        bool m_clearPages = false;
        public bool IsClrearPages { get { return m_clearPages; } }
        public tbTabPanelPageCollection(tbTabPanel owner)
        {
            m_owner = owner;

        }

        public object Add(tbTabPanelPage page)
        {
            return Add(page, true, -1);
        }

        /// <summary>
        /// Unlike the other overloads, this one passes false for isDefaultSelectFirstPage.
        /// </summary>
        public object Add(tbTabPanelPage page, int index)
        {
            return Add(page, false, index);
        }

        public object Add(tbTabPanelPage page, bool isDefaultSelectFirstPage)
        {
            return Add(page, isDefaultSelectFirstPage, -1);
        }

        public object Add(string key, string text)
        {
            return Add(new tbTabPanelPage(key, text), true, -1);
        }

        public object Add(string key)
        {
            return Add(new tbTabPanelPage(key), true, -1);
        }


        private int Add(tbTabPanelPage page, bool isDefaultSelectFirstPage = true, int index = -1)
        {
            if (page == null)
                throw new ArgumentNullException("");

            // Detaching before attaching keeps the handler from being wired twice when the same
            // page is added again.
            page.PageInvalidate -= new tbTabPanelPage.PageInvalidateEventHandler(page_PageInvalidate);
            page.PageInvalidate += new tbTabPanelPage.PageInvalidateEventHandler(page_PageInvalidate);

            if (page.Name == null)
            {

                page.mTabPanel = m_owner;

            }
            else if (!(page.Name.Length > 0 && m_owner.Contains(page.PageFrom)))
            {

                page.mTabPanel = m_owner;

            }
            else
            {
                throw new ArgumentException("");
            }

            // An index of -1 or one past the end appends. For example, with 3 pages, index 5
            // appends and returns 3, while index 1 inserts and returns 1.
            if ((index < 0) || (index >= List.Count))
            {
                index = List.Add(page);
            }
            else
            {
                List.Insert(index, page);
            }

            m_owner.AddPageControl(page, isDefaultSelectFirstPage);

            return index;

        }

        public virtual void AddRange(tbTabPanelPage[] pages)
        {
            if (pages == null)
            {
                throw new ArgumentNullException("");
            }

            foreach (tbTabPanelPage page in pages)
            {
                Add(page);
            }
        }

        public virtual void Clear()
        {
            m_clearPages = true;
            // The loop ends only when Close removes the first page from this list; RemoveAt itself
            // never touches List.
            while (Count > 0)
                RemoveAt(0);
            m_clearPages = false;
        }

        public bool Contains(tbTabPanelPage page)
        {
            return List.Contains(page);
        }

        /// <summary>
        /// Does nothing for a page not in the list; otherwise it also drops the page's PageFrom
        /// control from the owner.
        /// </summary>
        public void Remove(tbTabPanelPage page)
        {
            if (page == null)
            {
                throw new ArgumentNullException("");
            }

            if (Contains(page) == true)
            {
                List.Remove(page);
                m_owner.Controls.Remove(page.PageFrom);
            }
        }

        public void RemoveAt(int index)
        {
            this[index].Close();
        }

        /// <summary>
        /// Takes the page out of the list only and leaves the owner's controls unchanged.
        /// </summary>
        internal void RemoveWithoutLayout(tbTabPanelPage page)
        {
            List.Remove(page);
        }

        public int IndexOf(tbTabPanelPage page)
        {
            return List.IndexOf(page);
        }

        public virtual int IndexOfKey(string key)
        {
            if (!string.IsNullOrEmpty(key))
            {

                int first = 0;
                int last = Count - 1;
                for (int i = first; i <= last; i++)
                {
                    // Matching is ordinal and case-sensitive and returns the first hit. A null or
                    // empty key gives -1.
                    if (string.CompareOrdinal(this[i].Name, key) == 0)
                    {
                        return i;
                    }

                }

            }
            return -1;
        }

        public tbTabPanelPage[] ToArray()
        {
            // The length works out to Count.
            tbTabPanelPage[] pages = new tbTabPanelPage[((ICollection)List).Count - 1 + 1];
            List.CopyTo(pages, 0);
            return pages;
        }

        public virtual tbTabPanelPage this[int index]
        {
            get
            {
                return (tbTabPanelPage)List[index];
            }
            set
            {
                // Replaces only a slot that is currently non-null.
                if (List[index] != null) { List[index] = value; };
            }
        }

        public virtual tbTabPanelPage this[string key]
        {
            get
            {
                if (!string.IsNullOrEmpty(key))
                {
                    return FindPage(m_owner, key);
                }
                return null;
            }
        }

        private tbTabPanelPage FindPage(tbTabPanel tabPanel, string str)
        {
            foreach (tbTabPanelPage page in List)
            {
                // Unlike IndexOfKey, this match ignores case, so "page1" finds a page named
                // "Page1" here, while IndexOfKey("page1") returns -1.
                if (string.Compare(page.Name, str, true) == 0)
                    return page;
            }
            return null;
        }

        void page_PageInvalidate(object sender, EventArgs e)
        {

            // The sender is the page that raised PageInvalidate, and the owner repositions that
            // page.
            m_owner.LocatePage((tbTabPanelPage)sender);
        }
    }
}

// Stand-in for Infragistics.Win.UltraWinTabControl (the Infragistics WinForms controls are not
// served by any registry): tabs over page controls, shown in a plain TabControl.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>
    /// Carries no data in this stub, whereas the Infragistics class exposes the newly selected tab
    /// and the previously selected one.
    /// </summary>
    public class SelectedTabChangedEventArgs : EventArgs { }
    public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

    /// <summary>The control a tab shows; designer code fills it and hands it to UltraTab.TabPage.</summary>
    public class UltraTabPageControl : Panel { }

    public class UltraTabSharedControlsPage : Panel { }

    public class UltraTab
    {
        internal UltraTabControl owner;
        internal readonly TabPage page = new TabPage();
        UltraTabPageControl tabPage;
        bool visible = true;

        public string Text
        {
            get { return page.Text; }
            set { page.Text = value; }
        }

        public UltraTabPageControl TabPage
        {
            get { return tabPage; }
            set { tabPage = value; Changed(); }
        }

        /// <summary>A hidden tab keeps its index but is not shown.</summary>
        public bool Visible
        {
            get { return visible; }
            set { visible = value; Changed(); }
        }

        /// <summary>The tab's position among all tabs, hidden ones included.</summary>
        public int Index
        {
            get { return owner == null ? -1 : owner.Tabs.list.IndexOf(this); }
        }

        void Changed()
        {
            if (owner != null)
                owner.ShowTabs();
        }
    }

    public class TabsCollection
    {
        readonly UltraTabControl owner;
        internal readonly List<UltraTab> list = new List<UltraTab>();

        internal TabsCollection(UltraTabControl owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return list.Count; }
        }

        public UltraTab this[int index]
        {
            get { return list[index]; }
        }

        public void AddRange(UltraTab[] tabs)
        {
            foreach (UltraTab tab in tabs)
            {
                tab.owner = owner;
                list.Add(tab);
            }
            owner.ShowTabs();
        }
    }

    public class UltraTabControl : Control, ISupportInitialize
    {
        readonly TabControl view;
        bool syncing;

        public UltraTabControl()
        {
            view = new TabControl();
            view.Dock = DockStyle.Fill;
            view.SelectedIndexChanged += OnSelectedIndexChanged;
            view.Click += (sender, e) => OnClick(e);
            Controls.Add(view);
            Tabs = new TabsCollection(this);
        }

        public event SelectedTabChangedEventHandler SelectedTabChanged;

        public TabsCollection Tabs { get; private set; }

        /// <summary>
        /// Only stored in this stub and never shown, whereas Infragistics displays the controls of
        /// the shared page on every tab.
        /// </summary>
        public UltraTabSharedControlsPage SharedControlsPage { get; set; }

        /// <summary>The selected tab; the first shown tab until the user or code picks another.</summary>
        public UltraTab ActiveTab
        {
            get
            {
                UltraTab tab = Tabs.list.Find(t => t.page == view.SelectedTab);
                return tab ?? Tabs.list.Find(t => t.Visible);
            }
            set { view.SelectedTab = value.page; }
        }

        internal void ShowTabs()
        {
            UltraTab active = ActiveTab;
            syncing = true;
            try
            {
                view.TabPages.Clear();
                foreach (UltraTab tab in Tabs.list)
                {
                    if (tab.TabPage != null && tab.TabPage.Parent != tab.page)
                    {
                        tab.TabPage.Dock = DockStyle.Fill;
                        tab.page.Controls.Add(tab.TabPage);
                    }
                    if (tab.Visible)
                        view.TabPages.Add(tab.page);
                }
                if (active != null && active.Visible)
                    view.SelectedTab = active.page;
            }
            finally
            {
                syncing = false;
            }
        }

        void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!syncing && SelectedTabChanged != null)
                SelectedTabChanged(this, new SelectedTabChangedEventArgs());
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

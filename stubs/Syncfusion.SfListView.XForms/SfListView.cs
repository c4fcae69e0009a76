// Stand-in for Syncfusion's SfListView (no registry here serves Syncfusion.SfListView.XForms):
// the header, one item view per item of ItemsSource and the footer, stacked in a ScrollView;
// tapping an item selects it and raises SelectionChanged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    public enum AutoFitMode { None, Height, DynamicHeight }

    public class ItemSelectionChangedEventArgs : EventArgs
    {
        public IList<object> AddedItems { get; set; }
    }

    public class SfListView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView),
            propertyChanged: (liste, eski, yeni) => ((SfListView)liste).Yenile());

        DataTemplate headerTemplate, itemTemplate, footerTemplate;

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate HeaderTemplate { get => headerTemplate; set { headerTemplate = value; Yenile(); } }
        public DataTemplate ItemTemplate { get => itemTemplate; set { itemTemplate = value; Yenile(); } }
        public DataTemplate FooterTemplate { get => footerTemplate; set { footerTemplate = value; Yenile(); } }

        /// <summary>
        /// AutoFitMode, SelectionBackgroundColor and AllowGroupExpandCollapse are stored but never
        /// read here.
        /// </summary>
        public AutoFitMode AutoFitMode { get; set; }
        public Color SelectionBackgroundColor { get; set; }
        /// <summary>
        /// A double used as the stack's spacing only at the next rebuild; Syncfusion's ItemSpacing
        /// is a Thickness.
        /// </summary>
        public double ItemSpacing { get; set; }
        public bool AllowGroupExpandCollapse { get; set; }

        public ObservableCollection<object> SelectedItems { get; } = new ObservableCollection<object>();

        public event EventHandler<ItemSelectionChangedEventArgs> SelectionChanged;

        static View Olustur(DataTemplate template)
        {
            var icerik = template?.CreateContent();
            return icerik is ViewCell hucre ? hucre.View : icerik as View;
        }

        void Yenile()
        {
            var yigin = new StackLayout { Spacing = ItemSpacing };
            if (Olustur(HeaderTemplate) is View baslik)
                yigin.Children.Add(baslik);
            if (ItemsSource != null && ItemTemplate != null)
            {
                foreach (var oge in ItemsSource)
                {
                    var gorunum = Olustur(ItemTemplate);
                    gorunum.BindingContext = oge;
                    var dokunma = new TapGestureRecognizer();
                    dokunma.Tapped += (s, e) =>
                    {
                        // Each tap adds the item without clearing earlier ones, unlike
                        // SfListView's default single selection, which replaces the selected item.
                        SelectedItems.Add(oge);
                        SelectionChanged?.Invoke(this, new ItemSelectionChangedEventArgs { AddedItems = new List<object> { oge } });
                    };
                    gorunum.GestureRecognizers.Add(dokunma);
                    yigin.Children.Add(gorunum);
                }
            }
            if (Olustur(FooterTemplate) is View altbilgi)
                yigin.Children.Add(altbilgi);
            Content = new ScrollView { Content = yigin };
        }
    }
}

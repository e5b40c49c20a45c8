/*
 * Lets the user choose a start date, a time of day and a duration of 1 to 8 hours for fleet
 * location history. Each choice is written at once into the static
 * LocationHistoryMapView.FleetLocationHistoryDate and FleetLocationHistoryDuration, so no separate
 * save step exists. The date and time handlers each replace only their own part of the stored
 * value and keep the other part. PageClosed is raised when the page disappears, so a listener can
 * read the updated values.
 */
using System;
using Xamarin.Forms;

namespace Mitevex.Core
{
    public partial class FleetCustomRangePage : MitevexContentPage
    {
        private TapGestureRecognizer tapGstrRec;

        public event EventHandler PageClosed;

        public FleetCustomRangePage()
        {
            InitializeComponent();

            InitializeUI();
        }

        public void InitializeUI()
        {
            // When no history date is stored yet, the picker keeps its current date.
            startDatePicker.Date = LocationHistoryMapView.FleetLocationHistoryDate.GetValueOrDefault(startDatePicker.Date);

            TimePicker.Time = LocationHistoryMapView.FleetLocationHistoryDate.GetValueOrDefault(startDatePicker.Date).TimeOfDay;
            TimePicker.PropertyChanged += TimePicker_PropertyChanged;

            if (DurationPicker.Items != null)
                DurationPicker.Items.Clear();

            // Items are "1" to "8", so an item's index is its hour count minus one.
            for (int i = 1; i <= 8; i++)
            {
                DurationPicker.Items.Add($"{ i }");
            }

            DurationPicker.SelectedIndexChanged += DurationPicker_DateSelected;
            // A stored duration of 3 maps to index 2; the handler runs only if the index actually
            // changes, which is why the label is also set below.
            DurationPicker.SelectedIndex = LocationHistoryMapView.FleetLocationHistoryDuration - 1;

            tapGstrRec = new TapGestureRecognizer();

            // Tapping the label opens the picker.
            tapGstrRec.Tapped += (s, e) =>
            {
                DurationPickerClicked();
            };

            DurationPickerLabel.GestureRecognizers.Add(tapGstrRec);
            DurationPickerLabel.Text = $"{LocationHistoryMapView.FleetLocationHistoryDuration} { (LocationHistoryMapView.FleetLocationHistoryDuration > 1 ? "hours".CoreTranslate() : "unit_hour".CoreTranslate())}";
        }

        void DurationPickerClicked()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                DurationPicker.Focus();
            });
        }

        void DatePicker_DateSelected(object sender, DateChangedEventArgs e)
        {
            // Keeps the stored time of day and swaps in the new date; for example, a stored 14:30
            // is added to the new date's midnight.
            var _t = LocationHistoryMapView.FleetLocationHistoryDate.GetValueOrDefault(startDatePicker.Date).TimeOfDay;

            LocationHistoryMapView.FleetLocationHistoryDate = e.NewDate + _t;
        }

        void TimePicker_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == TimePicker.TimeProperty.PropertyName)
            {
                var _t = TimePicker.Time;

                // Keeps the stored date part and replaces only the time of day.
                LocationHistoryMapView.FleetLocationHistoryDate = LocationHistoryMapView.FleetLocationHistoryDate.GetValueOrDefault(startDatePicker.Date).Date + _t;
            }
        }

        void DurationPicker_DateSelected(object sender, EventArgs e)
        {
            var picker = (Picker)sender;
            int selectedIndex = picker.SelectedIndex;

            if (selectedIndex != -1)
            {
                // Index 0 is "1", so it takes the singular unit.
                if (selectedIndex == 0)
                {
                    DurationPickerLabel.Text = picker.Items[selectedIndex] + " " + "unit_hour".CoreTranslate();
                }
                else
                {
                    DurationPickerLabel.Text = picker.Items[selectedIndex] + " " + "hours".CoreTranslate();
                }

                // Parses the item text back into the hour count.
                LocationHistoryMapView.FleetLocationHistoryDuration = int.Parse(picker.Items[selectedIndex]);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            PageClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}

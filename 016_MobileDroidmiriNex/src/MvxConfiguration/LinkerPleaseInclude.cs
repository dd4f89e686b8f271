/*
 * Follows the MvvmCross linker-include pattern: each Include method names Android widget events
 * and properties, collection and command interfaces, console colours and calendar types in code.
 * This gives a static reference to members that bindings reach by reflection, so the Xamarin
 * linker keeps them. Each method takes its object as a parameter, and its body only assigns values
 * or attaches handlers. What the code assigns matters less than the fact that each member is
 * named.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Input;
using Android.App;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;
using Android.Widget;
using Mobile.Droid.Infrastructure.MvxConfiguration;

namespace Mobile.Droid.miriNex.MvxConfiguration
{
    public class LinkerPleaseInclude
    {
        public void Include(Button button)
        {
            // Reading and writing Text through ?? references both the getter and the setter, and
            // the subscription references the Click event's add accessor.
            button.Click += (s, e) => button.Text = button.Text ?? "";
        }

        public void Include(ImageButton button)
        {
            button.Click += (s, e) => button.TextAlignment = TextAlignment.Center;
        }

        public void Include(CheckBox checkBox)
        {
            checkBox.CheckedChange += (sender, args) => checkBox.Checked = !checkBox.Checked;
            // This direct toggle, outside the handler, references the Checked getter and setter
            // without depending on the event being raised.
            checkBox.Checked = !checkBox.Checked;
        }

        public void Include(Switch @switch)
        {
            @switch.CheckedChange += (sender, args) => @switch.Checked = !@switch.Checked;
        }

        public void Include(View view)
        {
            view.Click += (s, e) => view.ContentDescription = view.ContentDescription ?? "";
            view.LongClick += (s, e) => view.ContentDescription = view.ContentDescription ?? "";
        }

        public void Include(TextView text)
        {
            text.TextChanged += (sender, args) => text.Text = text.Text ?? "";
            // Hint and Error are assigned at once rather than inside a handler, which references
            // both accessors of each property.
            text.Hint = text.Hint ?? "";
            text.Error = text.Error ?? "";

            // Empty handlers are enough here, because only the event subscriptions need to exist.
            text.AfterTextChanged += (sender, args) => { };
            text.BeforeTextChanged += (sender, args) => { };
        }

        public void Include(EditText text)
        {
            text.Text = text.Text ?? "";
        }

        public void Include(CheckedTextView text)
        {
            text.TextChanged += (sender, args) => text.Text = text.Text ?? "";
            text.Hint = text.Hint ?? "";
        }

        public void Include(CompoundButton compoundButton)
        {
            compoundButton.CheckedChange += (sender, args) => compoundButton.Checked = !compoundButton.Checked;
        }

        public void Include(SeekBar seekBar)
        {
            seekBar.ProgressChanged += (sender, args) => seekBar.Progress = seekBar.Progress + 1;
            // Assigning Max to itself references its getter and setter and leaves the bar's range
            // unchanged.
            seekBar.Max = seekBar.Max;
        }

        public void Include(Activity activity)
        {
            activity.Title = activity.Title ?? "";
        }

        public void Include(INotifyCollectionChanged changed)
        {
            changed.CollectionChanged += (s, e) =>
            {
                // The formatted string is discarded; the call exists only to read each property of
                // NotifyCollectionChangedEventArgs.
                string.Format("{0}{1}{2}{3}{4}", e.Action, e.NewItems, e.NewStartingIndex, e.OldItems, e.OldStartingIndex);
            };
        }

        public void Include(ICommand command)
        {
            command.CanExecuteChanged += (s, e) =>
            {
                // Calls CanExecute and then Execute with a null parameter, which references both
                // ICommand methods as well as the CanExecuteChanged event.
                if (command.CanExecute(null))
                    command.Execute(null);
            };
        }

        public void Include(INotifyPropertyChanged changed)
        {
            changed.PropertyChanged += (sender, e) =>
            {
                var name = e.PropertyName;
            };
        }

        public void Include(ConsoleColor color)
        {
            Console.Write("");
            Console.WriteLine("");
            color = Console.ForegroundColor;
            Console.ForegroundColor = ConsoleColor.Red;
            Console.ForegroundColor = ConsoleColor.Yellow;
            Console.ForegroundColor = ConsoleColor.Magenta;
            Console.ForegroundColor = ConsoleColor.White;
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.ForegroundColor = ConsoleColor.DarkGray;
        }

        public void Include()
        {
            // Constructing each calendar references its type and its constructor; each instance is
            // dropped at once.
            new ChineseLunisolarCalendar();
            new HebrewCalendar();
            new HijriCalendar();
            new JapaneseCalendar();
            new JapaneseLunisolarCalendar();
            new KoreanCalendar();
            new KoreanLunisolarCalendar();
            new PersianCalendar();
            new TaiwanCalendar();
            new TaiwanLunisolarCalendar();
            new ThaiBuddhistCalendar();
            new UmAlQuraCalendar();
        }

        public void Include(ProgressBar progressBar)
        {
            // The null casts fix the property types, so the IndeterminateDrawable and
            // IndeterminateTintList setters are referenced.
            progressBar.IndeterminateDrawable = (Drawable)null;
            progressBar.IndeterminateTintList = (ColorStateList)null;
        }
    }
}

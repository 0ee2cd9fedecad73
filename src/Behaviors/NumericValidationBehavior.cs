/*
 * Restricts an Entry to digits: each text change is checked and, if any character is not a digit,
 * the entry's text is put back to its previous value.
 */
using System;
using System.Linq;
using Xamarin.Forms;

namespace BRAVELIO.Behaviors
{
    public class NumericValidationBehavior : Behavior<Entry>
    {

        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(entry);

        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(entry);
        }

        private void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            // Empty or whitespace-only text is let through unchecked, so the field can be cleared.
            if (!string.IsNullOrWhiteSpace(args.NewTextValue))
            {
                bool isValid = args.NewTextValue.ToCharArray().All(x => Char.IsDigit(x));
                ((Entry)sender).Text = isValid ? args.NewTextValue : args.OldTextValue;
            }
        }
    }
}

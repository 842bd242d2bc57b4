/*
 * Maps one row of an Android contacts phone-lookup cursor to a PhoneContact holding the row's id,
 * display name and number.
 */
using Android.Database;
using Android.Provider;


namespace CyveTor.Plugins.Calls.Providers.TimelineSource.Calls
{
    public class PhoneContact
    {
        public long Id { get; set; }
        public string DisplayName { get; set; }
        public string Number { get; set; }

        /// <summary>
        /// Reads the cursor's current row, so the caller must position it first; each column is
        /// found by its name through GetColumnIndex.
        /// </summary>
        public static PhoneContact CreateFromRowCursor(ICursor rowCursor)
        {
            return new PhoneContact
                {
                    Id = rowCursor.GetLong(rowCursor.GetColumnIndex(ContactsContract.PhoneLookup.InterfaceConsts.Id)),
                    Number = rowCursor.GetString(rowCursor.GetColumnIndex(ContactsContract.PhoneLookup.InterfaceConsts.Number)),
                    DisplayName = rowCursor.GetString(rowCursor.GetColumnIndex(ContactsContract.PhoneLookup.InterfaceConsts.DisplayName))
                };
        }
    }
}

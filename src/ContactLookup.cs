using System;
using Android;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Provider;
using CyveTor.Plugins.Calls.Providers.TimelineSource.Calls;
using Uri = Android.Net.Uri;

/// <summary>
/// Looks up the address book entry for a phone number, returning null on any failure or no match.
/// </summary>
internal class ContactLookup
{
    private static readonly string[] s_Projection = new[] {
        ContactsContract.PhoneLookup.InterfaceConsts.Id,
        ContactsContract.PhoneLookup.InterfaceConsts.DisplayName,
        ContactsContract.PhoneLookup.InterfaceConsts.Number,
    };

    public static PhoneContact FindContact(string phoneNumber)
    {
        // The raw number is appended as a path segment to the phone lookup filter URI.
        var phoneLookupUri = Uri.WithAppendedPath(ContactsContract.PhoneLookup.ContentFilterUri, phoneNumber);

        ContentResolver contentResolver = Android.App.Application.Context.ApplicationContext.ContentResolver;
        ICursor cursor;
        try
        {
            // Query errors, such as a missing contacts permission, are logged and turn into a null
            // result.
            cursor = contentResolver.Query(phoneLookupUri, s_Projection, null, null, null);
        }
        catch (Exception e)
        {
            Console.WriteLine(e.Message);
            return null;
        }

        try
        {
            if (cursor == null)
            {
                Console.WriteLine(@"No call log items received. Empty cursor");
                return null;
            }

            if (cursor.Count == 0)
            {
                Console.WriteLine(@"No call log items received. Zero rows received");
                return null;
            }

            // Only the first matching contact is used when several share the number.
            if (!cursor.MoveToFirst())
            {
                return null;
            }

            return PhoneContact.CreateFromRowCursor(cursor);
        }
        finally
        {
            // Runs after the contact is built from the row, so the cursor is closed on every path.
            cursor?.Close();
            cursor?.Dispose();
        }
    }
}

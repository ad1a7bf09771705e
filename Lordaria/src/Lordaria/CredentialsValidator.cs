/*
 * Checks an activation key in stages and reports each outcome through the shared dialog builder.
 * The public Validate first lets KeyCredentials parse the key locally. It then fetches the key's
 * privileges through AppDelegate.DE.tableDataRest, builds Credentials from them and hands these to
 * the private overload. That overload looks up the event, checks the active period and checks the
 * team member choice. The event it looks up is kept in E for GetEvent(). Every failure shows a
 * dialog and returns null.
 */
using System;

using Android.App;
using Android.Content;

using AzureTableRestAccess.DomObjects;
using AzureTableRestAccess.Entities;

using DataUtils;

namespace Lordaria
{
	public class CredentialsValidator
	{
		/// <summary>
		/// Reused across Validate calls; after CreateFromKey it holds the IsGroup flag parsed from
		/// the key.
		/// </summary>
		private KeyCredentials credits;
        private AlertDialog.Builder builder = null;
        private Event E = null;
		private OptionsView view = null;

		public CredentialsValidator (AlertDialog.Builder _builder, OptionsView _view)
		{
			this.builder = _builder;
			this.view = _view;
			this.credits = new KeyCredentials();
		}

		/// <summary>
		/// The local parse runs before the remote lookup, so a malformed key never reaches the
		/// network.
		/// </summary>
		public Credentials Validate(EventList events, string key){
			if(credits.CreateFromKey(key) == false){
                builder.SetTitle("Invalid Key")
					.SetMessage("This key is not valid, please check if you provide a correct key value. In case of problems contact competition organizer.");
				builder.Show();
				return null;
			}

            // Null covers both an unknown key and a failed connection, so one message names both
            // causes.
            PrivilegesEntity workCredits = AppDelegate.DE.tableDataRest.GetMobilePrivileges(key);
			if(workCredits == null){
                builder.SetTitle("Invalid Key")
					.SetMessage("Cannot validate the key, please check if you provide a correct key value. Check also your internet connection.");
				builder.Show();
				return null;
			}

			Credentials userCredits = new Credentials(workCredits);
			userCredits.CredentialsKey = key;
			// IsGroup comes from the parsed key, not from the privileges entity.
			userCredits.IsGroup = credits.IsGroup;

			return Validate(events, userCredits);
		}

		private Credentials Validate(EventList events, Credentials credentials)
		{
			// E is overwritten even when no event matches, so GetEvent() then returns null.
			E = GetEvent(events, credentials.EventId); 	
			if (E == null){
                builder.SetTitle("Invalid Key")
					.SetMessage("This key is not valid, please check if you provide a correct key value. In case of problems contact competition organizer.");
				builder.Show();
				return null;
			}

            ///Check active period
            if(!checkValidPeriod(E, credentials)){
                // Reached once UTC now is at or past the event end plus one day.
                builder.SetTitle("Invalid Key")
                       .SetMessage("The competition is finished, given key is not longer valid.");
                builder.Show();
                return null;
            }

			if(credentials.HasPrivilege(Privileges.TrackingEnabled) || credentials.HasPrivilege(Privileges.Messaging)){ 
				// A group key with tracking or messaging needs a chosen member; a MemberSeq below
				// zero means none was picked.
				if(credentials.IsGroup && credentials.MemberSeq < 0){
					builder.SetTitle("Activation fail")
							.SetMessage("You have to chose team member");
					builder.Show();
					return null;
				}
			}

            builder.SetTitle("Activation successful").
				SetMessage("This key is for your personal use only. Do not share it.");
			builder.Show();

			return credentials;
		}

		public Event GetEvent(){
			return this.E;
		}

        /// <summary>
        /// An event ending at 18:00 UTC stays valid until just before 18:00 UTC the next day; a
        /// null event is never valid.
        /// </summary>
        private bool checkValidPeriod(Event e, Credentials credits)
        {
            if (e != null)
            {
                //Check period for 1 day after official end (Mantis #198)
                return DateTime.UtcNow < e.endDate.AddDays(1);
            }
            return false;
        }

		/// <summary>
		/// Linear search that returns the first event whose eventId matches, or null when none
		/// does.
		/// </summary>
		private Event GetEvent(EventList events, int id){
			foreach(Event E in events.events){
				if(E.eventId == id)
					return E;
			}
			return null;
		}
	}
}

/*
 * Holds the signed-in user's identity, locale, sign-in tokens and their expiry times, and saves or
 * restores them as a binary record. BinaryWrite keeps the user name out of the stream by handing
 * it to ProtectDataHelper under a fixed key, then writes the base data followed by eight strings.
 * BinaryRead reads them back in exactly that order, so any change to one method must be matched in
 * the other. Only the token response strings are saved, so the XASTokenResponse properties are not
 * restored.
 */
using System;
using System.Globalization;
using System.IO;
using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    public class User : ResultItem
    {
        public string UserName
        {
            get;
            set;
        }

        public String XUID
        {
            get;
            set;
        }

        public String Locale
        {
            get;
            set;
        }       

        public String MSATicket
        {
            get;
            set;
        }

        public XASTokenResponse XSTSToken_MMP
        {
            get;
            set;
        }

        public string XSTSToken_Response
        {
            get;
            set;
        }

        public DateTime XSTSTokenExpiresIn
        {
            get;
            set;
        }

        public XASTokenResponse XSTSLicensingToken
        {
            get;
            set;
        }

        public string XSTSLicensingToken_Response
        {
            get;
            set;
        }   

        public DateTime XSTSLicensingTokenExpiresIn
        {
            get;
            set;
        }

        public DateTime MSAExpiresIn
        {
            get;
            set;
        }

        public override void BinaryWrite( System.IO.BinaryWriter writer )
        {
            // An empty name stores nothing, so whatever that key held before stays in place.
            if ( !string.IsNullOrEmpty( UserName ) )
            {
                ProtectDataHelper.EncryptAndStore( UserName, "UserKey" );
            }

            base.BinaryWrite( writer );
            writer.WriteString( XUID );
            writer.WriteString( Locale );
            writer.WriteString( MSATicket );
            // Dates are written as invariant-culture text so BinaryRead can parse them under any
            // phone culture; the default format keeps whole seconds only.
            writer.WriteString( MSAExpiresIn.ToString(CultureInfo.InvariantCulture) );           
            writer.WriteString( XSTSToken_Response );
            writer.WriteString( XSTSLicensingToken_Response );
          
            writer.WriteString( XSTSTokenExpiresIn.ToString(CultureInfo.InvariantCulture));
            writer.WriteString( XSTSLicensingTokenExpiresIn.ToString( CultureInfo.InvariantCulture ) );
        }

        public override void BinaryRead( System.IO.BinaryReader reader )
        {
            // The name comes from protected storage rather than the stream, so reading it first
            // does not shift the stream order.
            UserName = ProtectDataHelper.DecryptString( "UserKey" );
            base.BinaryRead( reader );
            XUID = reader.ReadString();
            Locale = reader.ReadString();
            MSATicket = reader.ReadString();
            string dateValue = reader.ReadString();
            // DateTime.Parse throws on text that is not a date, so a record written in a different
            // field order fails here.
            MSAExpiresIn = DateTime.Parse( dateValue, CultureInfo.InvariantCulture );           
            XSTSToken_Response = reader.ReadString();
            XSTSLicensingToken_Response = reader.ReadString();
           
            dateValue = reader.ReadString();
            XSTSTokenExpiresIn = DateTime.Parse( dateValue, CultureInfo.InvariantCulture );
            dateValue = reader.ReadString();
            XSTSLicensingTokenExpiresIn = DateTime.Parse( dateValue, CultureInfo.InvariantCulture );
        }
    }
}

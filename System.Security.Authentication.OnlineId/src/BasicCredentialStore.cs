/*
 * Saves one signed-in user's identity, with its refresh token and service tickets, as an XML
 * document in the application's isolated storage, and reads it back. SaveUserIdentity writes the
 * whole document with FileMode.Create, GetUserIdentity parses it into a UserIdentityInternal, and
 * ClearUserIdentity deletes the file. All three use the same file, named by applicationId. Reading
 * and clearing swallow every exception, so a missing or malformed store reads as null, while
 * saving lets failures reach the caller.
 */
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Xml;
using System.Xml.Linq;

namespace System.Security.Authentication.OnlineId
{
  internal class BasicCredentialStore : ICredentialStore
  {
    /// <summary>
    /// Fills in directory and application id, so ".", "app" gives ".\app.xml".
    /// </summary>
    const string CREDSTORE_FILENAME_FORMAT = "{0}\\{1}.xml";

    string saveDirectory = null;
    string applicationId = null;
    /// <summary>
    /// Built once in the constructor; the storage streams below open the file named by
    /// applicationId, not this name.
    /// </summary>
    string credStoreFilename;

    static readonly DataContractJsonSerializer UserIdentityJsonSerailizer = new DataContractJsonSerializer(typeof(UserIdentityInternal));

    public BasicCredentialStore(string applicationId, string saveDirectory)
    {
      this.applicationId = applicationId;
      this.saveDirectory = saveDirectory;
      // Replaces the argument unconditionally, so the passed saveDirectory has no effect on either
      // filename.
      this.saveDirectory = ".";  // windows phone hack
      this.credStoreFilename = string.Format(CREDSTORE_FILENAME_FORMAT, this.saveDirectory, this.applicationId);
    }

    public void ClearUserIdentity()
    {
      try
      {
        ClearStoreStream();
      }
      catch (Exception)
      {
        // When a debugger is attached, execution stops here so the swallowed failure can be
        // inspected; otherwise the error is dropped.
        if (Diagnostics.Debugger.IsAttached)
          Diagnostics.Debugger.Break();
        // ignore for now
      }
    }

    public UserIdentityInternal GetUserIdentity()
    {
      try
      {
        // FileMode.Open throws when no store file exists, and the catch below turns that into a
        // null result.
        using (var stream = GetStoreStream(FileMode.Open))
        {
          using (var reader = XmlReader.Create(stream))
          {
            var doc = XDocument.Load(reader);
            // Pairs each identities/item element with a lazily evaluated ticket sequence; a
            // missing element on any path makes .Element return null and the next access throw,
            // which also ends in null.
            var identities = from identity in doc.Element("root").Element("identities").Elements("item")
                              select new
                              {
                                // Empty expiresIn or authInstant text maps to null, so a ticket
                                // saved with null there reads back as null; other empty fields
                                // come back as empty strings.
                                identity = identity,
                                tickets = from ticket in identity.Element("tickets").Elements("item")
                                          let value = ticket.Element("value").Value
                                          let request = new OnlineIdServiceTicketRequest(ticket.Element("request").Element("service").Value, ticket.Element("request").Element("policy").Value, false)
                                          let expiresIn = !string.IsNullOrWhiteSpace(ticket.Element("expiresIn").Value) ? int.Parse(ticket.Element("expiresIn").Value) : (int?)null
                                          let authInstant = !string.IsNullOrWhiteSpace(ticket.Element("authInstant").Value) ? DateTime.Parse(ticket.Element("authInstant").Value) : (DateTime?)null
                                          let errorCode = ticket.Element("errorCode").Value
                                          let errorCodeInternal = ticket.Element("errorCodeInternal").Value
                                          let errorDescription = ticket.Element("errorDescription").Value
                                          select new OnlineIdServiceTicketInternal(value, request, expiresIn, authInstant, errorCode, errorCodeInternal, errorDescription)
                              };
            // The customer id is taken from root/defaultIdentity for every item, not from the
            // item's own userId, and an item with no tickets yields a null array rather than an
            // empty one.
            var userIdentities = from e in identities
                                 let customerId = doc.Element("root").Element("defaultIdentity").Value
                                 let tickets = e.tickets.ToArray().Length == 0 ? null : e.tickets.ToArray()
                                 select new UserIdentityInternal(customerId, tickets)
                                 {
                                   RefreshToken = e.identity.Element("refreshToken").Value
                                 };
            // Only the first identity is returned; an empty identities array makes First throw
            // InvalidOperationException, which is caught and returned as null.
            return userIdentities.First();
          }
        }
      }
      catch (Exception)
      {
        if (Diagnostics.Debugger.IsAttached)
          Diagnostics.Debugger.Break();
        // ignore for now
        return null;
      }
    }


    /// <summary>
    /// Overwrites the store with exactly one identity item, using type attributes in the style of
    /// the JSON-to-XML mapping. Tickets must be non-null because the query casts and enumerates it,
    /// and null ticket fields are written as empty elements.
    /// </summary>
    public void SaveUserIdentity(UserIdentityInternal userIdentity)
    {
      using (var stream = GetStoreStream(FileMode.Create))
      {
        using (var writer = XmlWriter.Create(stream))
        {
          var doc = new XElement("root"
            , new XAttribute("type", "object")
            , new XElement("defaultIdentity"
              , new XAttribute("type", "string")
              , userIdentity.SafeCustomerId)
            , new XElement("identities"
              , new XAttribute("type", "array")
              , new XElement("item"
                , new XAttribute("type", "object")
                , new XElement("refreshToken", new XAttribute("type", "string"), userIdentity.RefreshToken)
                , new XElement("userId", new XAttribute("type", "string"), userIdentity.SafeCustomerId)
                , new XElement("tickets"
                  , new XAttribute("type", "array")
                  , from OnlineIdServiceTicketInternal ticket in userIdentity.Tickets
                    select new XElement("item"
                      , new XAttribute("type", "object")
                      , new XElement("request"
                        , new XAttribute("type", "object")
                        , new XElement("service"
                          , new XAttribute("type", "string")
                          , ticket.Request.Service)
                        , new XElement("policy"
                          , new XAttribute("type", "string")
                          , ticket.Request.Policy))
                      , new XElement("value"
                        , new XAttribute("type", "string")
                        , ticket.Value)
                      , new XElement("authInstant"
                        , new XAttribute("type", "string")
                        , ticket.AuthenticationInstant)
                      , new XElement("expiresIn"
                        , new XAttribute("type", "number")
                        , ticket.ExpiresIn)
                      , new XElement("errorCode"
                        , new XAttribute("type", "string")
                        , ticket.ErrorCode)
                      , new XElement("errorCodeInternal"
                        , new XAttribute("type", "string")
                        , ticket.ErrorCodeInternal)
                      , new XElement("errorDescription"
                        , new XAttribute("type", "string")
                        , ticket.ErrorDescription)
                    )
                )
              )
            )
          );

          doc.Save(writer);
          // Pushes any buffered XML into the file stream before the writer and stream are
          // disposed.
          writer.Flush();
        }
      }
    }

    void ClearStoreStream()
    {
      using (var isolatedStore = IsolatedStorageFile.GetUserStoreForApplication())
      {
        // Checking first means clearing a store that was never written does not throw.
        if (isolatedStore.FileExists(this.applicationId))
          isolatedStore.DeleteFile(this.applicationId);
      }
    }

    /// <summary>
    /// Opens the file named by applicationId in the per-application user store; the caller owns the
    /// stream and disposes it.
    /// </summary>
    Stream GetStoreStream(FileMode fileMode)
    {
      return new IsolatedStorageFileStream(this.applicationId, fileMode, IsolatedStorageFile.GetUserStoreForApplication());
    }

    string GetDataFilename(string userId)
    {
      // The format has no third placeholder, so userId does not change the result, which matches
      // credStoreFilename.
      return string.Format(CREDSTORE_FILENAME_FORMAT, this.saveDirectory, this.applicationId, userId);
    }
  }
}

/*
 * Holds a signed-in user's customer id and a cache of service tickets keyed by their request.
 * UserIdentity exposes only the tickets and the id. UserIdentityInternal keeps the tickets in a
 * list that also serves as the lock for every read and write of it. UpdateServiceTicket adds a
 * ticket or copies it onto the cached one with the same request, GetServiceTicketFromCache returns
 * that entry or null, and ClearServiceTicketCache removes it. These methods lock on the list, so
 * they need it to exist, as it does after the id-taking constructor and before Dispose.
 */
namespace System.Security.Authentication.OnlineId
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    /// <summary>
    /// Represents a signed in user identity.
    /// </summary>
    public abstract class UserIdentity
    {
        public abstract ReadOnlyCollection<OnlineIdServiceTicket> Tickets { get; }
        public abstract string SafeCustomerId { get; }
    }

    internal sealed class UserIdentityInternal : UserIdentity
    {
        /// <summary>
        /// Shared empty result for Tickets when no list exists, so callers get an empty collection
        /// rather than null.
        /// </summary>
        private static ReadOnlyCollection<OnlineIdServiceTicket> EmptyTicketsCache = new ReadOnlyCollection<OnlineIdServiceTicket>(new List<OnlineIdServiceTicket>());
        
        /// <summary>
        /// At most one entry per request, matched with ==; a second match makes lookups and updates
        /// throw.
        /// </summary>
        private List<OnlineIdServiceTicketInternal> ticketsCache;

        private string safeCustomerId;
        
        /// <summary>
        /// Initializes a new instance of the UserIdentity type.
        /// </summary>
        public UserIdentityInternal()
        {
            this.ticketsCache = null;
        }

        public override ReadOnlyCollection<OnlineIdServiceTicket> Tickets
        {
            get
            {
                if (this.ticketsCache == null)
                {
                    return EmptyTicketsCache;
                }

                // The copy is made under the same lock as UpdateServiceTicket.
                lock (this.ticketsCache)
                {
                    // Copies the list, so the returned collection does not change when tickets are
                    // later added or updated.
                    return this.ticketsCache.Cast<OnlineIdServiceTicket>().ToList().AsReadOnly();
                }
            }
        }

        /// <summary>
        /// Releases the cached tickets held by the <see cref="T:System.Security.Authentication.OnlineId.UserIdentityInternal"/>.
        /// </summary>
        public void Dispose()
        {
            if (this.ticketsCache != null)
            {
                this.ticketsCache = null;
            }
        }

        public string RefreshToken { get; set; }

        public DateTime? AuthenticationInstant { get; set; }

        public override string SafeCustomerId
        {
            get { return this.safeCustomerId; }
        }

        public UserIdentityInternal(string safeCustomerId, OnlineIdServiceTicketInternal[] tickets = null)
        {
            if (string.IsNullOrWhiteSpace(safeCustomerId))
            {
                // Whitespace-only ids are rejected too, with ArgumentNullException.
                throw new ArgumentNullException("safeCustomerId", "Customer ID cannot be null or empty");
            }

            this.safeCustomerId = safeCustomerId;
            this.ticketsCache = new List<OnlineIdServiceTicketInternal>();

            if (tickets != null)
            {
                foreach (OnlineIdServiceTicketInternal ticket in tickets)
                {
                    // Each ticket goes through UpdateServiceTicket, so two tickets with the same
                    // request end as one entry holding the later one's values.
                    this.UpdateServiceTicket(ticket);
                }
            }
        }

        public void UpdateServiceTicket(OnlineIdServiceTicketInternal ticket)
        {
            lock (this.ticketsCache)
            {
                IEnumerable<OnlineIdServiceTicketInternal> existingTickets = this.ticketsCache.Where(existingTicket => existingTicket.Request == ticket.Request);
                int count = existingTickets.Count();
                if (count == 0)
                {
                    this.ticketsCache.Add(ticket);
                }
                else if (count == 1)
                {
                    // Copies the new ticket's values onto the cached entry, which stays in the
                    // list in place of the passed object.
                    ticket.CopyTo(existingTickets.First());
                }
                else
                {
                    throw new Exception("Cache corrupt");
                }
            }
        }

        public void ClearServiceTicketCache(OnlineIdServiceTicketRequest request)
        {
            try
            {
                // The same lock as UpdateServiceTicket is taken here and in the lookup.
                lock (this.ticketsCache)
                {
                    IEnumerable<OnlineIdServiceTicketInternal> existingTickets = this.ticketsCache.Where(ticket => ticket.Request == request);
                    if (existingTickets.Count() == 1)
                    {
                        // Marks the matched ticket expired with ExpiresIn -100 before removing it;
                        // with no match or several matches nothing changes.
                        existingTickets.FirstOrDefault().ExpiresIn = -100;
                        this.ticketsCache.Remove(existingTickets.FirstOrDefault());
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure inside the lookup or removal is rethrown as a Cache corrupt
                // exception wrapping the cause.
                throw new Exception("Cache corrupt", ex);
            }
        }

        public OnlineIdServiceTicketInternal GetServiceTicketFromCache(OnlineIdServiceTicketRequest request)
        {
            lock (this.ticketsCache)
            {
                IEnumerable<OnlineIdServiceTicketInternal> existingTickets = this.ticketsCache.Where(ticket => ticket.Request == request);

                if (existingTickets.Count() == 0)
                {
                    return null;
                }
                else if (existingTickets.Count() == 1)
                {
                    return existingTickets.First();
                }
                else
                {
                    throw new Exception("Cache corrupt");
                }
            }
        }
    }
}

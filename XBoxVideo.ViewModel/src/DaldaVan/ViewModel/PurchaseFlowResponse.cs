/*
 * Holds a purchase flow reply as plain data: a verb, a URI, a reason and a list of offer Ids.
 */
using System;
using System.Collections.Generic;

namespace DaldaVan.ViewModel
{
    public class PurchaseFlowResponse
    {
        public string Verb { get; set; }

        public string Uri { get; set; }

        public string Reason { get; set; }

        public List<string> OfferIds { get; set; }
    }
}

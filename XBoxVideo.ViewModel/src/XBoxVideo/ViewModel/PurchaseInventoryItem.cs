/*
 * A purchase-history entry whose binary format writes its fields in a fixed order after the base
 * item data. It reads them back in the same order.
 */
using System;
using System.IO;
using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    public class PurchaseInventoryItem : ResultItem
    {
        public VideoType ItemType { get; set; }

        public string ProductId { get; set; }

        public string OfferInstanceId { get; set; }

        public string DeviceName { get; set; }

        public DateTime BeginDate { get; set; }

        public DateTime EndDate { get; set; }

        public DateTime Obtained { get; set; }

        public string State { get; set; }

        public override void BinaryRead(BinaryReader reader)
        {
            base.BinaryRead(reader);

            ItemType = (VideoType)reader.ReadInt32();

            ProductId = reader.ReadString();
            OfferInstanceId = reader.ReadString();
            DeviceName = reader.ReadString();
            BeginDate = new DateTime(reader.ReadInt64());
            EndDate = new DateTime(reader.ReadInt64());
            Obtained = new DateTime(reader.ReadInt64());
            State = reader.ReadString();
        }

        public override void BinaryWrite(BinaryWriter writer)
        {
            base.BinaryWrite(writer);

            writer.Write((int)ItemType);

            // Null strings are written as empty, so after a round trip a null field reads back as
            // an empty string.
            writer.Write(ProductId ?? string.Empty);
            writer.Write(OfferInstanceId ?? string.Empty);
            writer.Write(DeviceName ?? string.Empty);
            // Dates are stored as ticks only. Reading rebuilds them with Unspecified kind, so a
            // UTC date comes back with the same ticks but loses its kind.
            writer.Write(BeginDate.Ticks);
            writer.Write(EndDate.Ticks);
            writer.Write(Obtained.Ticks);
            writer.Write(State ?? string.Empty);
        }
    }
}

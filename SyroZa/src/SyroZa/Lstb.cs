/*
 * Keeps a target's list of transfer tickets and writes it through ISerializable as a version
 * number plus the ticket list. Each ticket holds its transfer number, key pair, request XML, send
 * and protocol dates, reply XML and resulting RTF. removeOldTickets prunes answered tickets, and
 * enroll does nothing.
 */
using System;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;

namespace SyroZa
{
    [Serializable]
    public class Lstb : Target, ISerializable
    {
        [Serializable]
        public class Ticket
        {
            public string transferticket;
            public string publicKey;
            public string privateKey;
            public string content; // xml anforderung
            public DateTime sendDate;
            public DateTime protocolDate; // Rückmeldung / Abholung
            public string protocol; // xml-response
            public string rtf; // Resultierender RTF
            /// <summary>
            /// Prints the ticket number, then sendDate as day.month.two-digit-year
            /// hours:minutes:seconds, then " X" only when protocol is not null.
            /// </summary>
            public override string ToString()
            {
                return String.Format("{0} {1:dd.MM.yy HH:mm:ss}{2}", transferticket, sendDate, protocol != null ? " X" : "");
            }
        }

        private const byte actVer = 0;



        public ArrayList tickets;

        public Lstb(Target parent)
        {
            this.parent = parent;
            tickets = new ArrayList();
        }

        public override void enroll(Command command)
        {
        }


        /// <summary>
        /// A ticket is dropped only when rtf and protocol are both set and protocolDate plus 8 days
        /// is not after today's midnight. Example: a protocol 8 days ago at 10:00 gives today
        /// 10:00, so the ticket stays; 9 days ago gives yesterday 10:00, so it goes.
        /// </summary>
        public void removeOldTickets()
        {
            DateTime SchwellWert = DateTime.Today;
            ArrayList al = new ArrayList();
            foreach (Lstb.Ticket t in tickets) // Iteriert über die Tickets.
            {
                if (t.rtf != null && t.protocol != null) // Wenn beide nicht null sind.
                {
                    if (t.protocolDate.AddDays(8) > SchwellWert) // Und wenn das Protokolldatum weniger als 8 Tage zurückliegt...
                        al.Add(t); // ...fügt es das in der Liste `al` hinzu.
                }
                else
                    al.Add(t);
            }
            tickets = al;
        }

        #region Serializable
        /// <summary>
        /// Files written with a higher version than actVer are rejected; only tickets are read,
        /// parent is not set, and a null list becomes empty.
        /// </summary>
        public Lstb(SerializationInfo i, StreamingContext c)
        {
            if (i.GetInt32("version") > actVer) throw new Exception("Versionsfehler. Datei wurde mit einer neueren Programmversion geschrieben. Bitte Update durchführen.");
            tickets = (ArrayList)i.GetValue("tickets", typeof(ArrayList));
            if (tickets == null) tickets = new ArrayList();
        }
        /// <summary>
        /// The version is stored as an int, matching the GetInt32 read in the constructor above.
        /// </summary>
        public void GetObjectData(SerializationInfo i, StreamingContext context)
        {
            int v = actVer;
            i.AddValue("version", v);
            i.AddValue("tickets", tickets);
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using HDMShare;

namespace HDMaster
{
    /// <summary>
    /// One entry of the remote-control popup menu: a program started with arguments for a client.
    /// </summary>
    public class RDPPopupEntry
    {
        public string Name { get; set; }
        public string CommandLine { get; set; }
        public string CommandArgs { get; set; }
        public int Position { get; set; }
        public bool Visible { get; set; }
    }

    /// <summary>
    /// The remote-control popup entries, keyed by their unique name. They are kept in the options
    /// as one string per entry (fields separated by tabs).
    /// </summary>
    public class ClassRDPPopupHelper
    {
        private const char Separator = '\t';

        public Dictionary<string, RDPPopupEntry> RDPPopupEntryList = new Dictionary<string, RDPPopupEntry>();

        public ClassRDPPopupHelper(Options inOptions)
        {
            if (inOptions.RDPPopupEntryList == null)
                return;
            foreach (string line in inOptions.RDPPopupEntryList)
            {
                string[] parts = line.Split(Separator);
                if (parts.Length < 5 || string.IsNullOrWhiteSpace(parts[0]) || RDPPopupEntryList.ContainsKey(parts[0]))
                    continue;
                int position;
                bool visible;
                int.TryParse(parts[3], out position);
                bool.TryParse(parts[4], out visible);
                AddRDPPopupListEntry(new RDPPopupEntry { Name = parts[0], CommandLine = parts[1], CommandArgs = parts[2], Position = position, Visible = visible });
            }
        }

        public void AddRDPPopupListEntry(RDPPopupEntry inEntry)
        {
            RDPPopupEntryList[inEntry.Name] = inEntry;
        }

        public bool IsNameAlreadyInsideList(string inName)
        {
            return RDPPopupEntryList.ContainsKey(inName);
        }

        public int GetNextPositionAtTheEndOfList()
        {
            return RDPPopupEntryList.Count == 0 ? 0 : RDPPopupEntryList.Values.Max(e => e.Position) + 1;
        }

        /// <summary>
        /// Writes the entries in their menu order into the options (saved with the options file).
        /// </summary>
        public void SaveRDPEntryListToOptions(Options inOptions)
        {
            inOptions.RDPPopupEntryList = RDPPopupEntryList.Values.OrderBy(e => e.Position)
                .Select(e => string.Join(Separator.ToString(), e.Name, e.CommandLine ?? "", e.CommandArgs ?? "", e.Position, e.Visible))
                .ToList();
        }
    }
}

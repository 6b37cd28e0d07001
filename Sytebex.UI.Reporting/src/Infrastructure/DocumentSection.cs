/*
 * Splits a rendered document's pages into named sections by finding section-marker rich-text
 * bricks. The constructor parses at once: each page is scanned for its first marker, either at top
 * level or among a composite brick's direct children, and each marker found closes the previous
 * section on the page before it and opens a new one. Markers are hidden and tagged by ID so a
 * later parse of the same pages still recognizes them. The result is exposed as SectionList and
 * through the IList implementation, which forwards to it.
 */
using DevExpress.XtraPrinting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sytebex.UI.Reporting.Infrastructure
{
    public class DocumentSections : IList<DocumentSection>
    {
        PageList pageList;
        public List<DocumentSection> SectionList { get; }

        public DocumentSections(PageList _pageList)
        {
            this.pageList = _pageList; 
            this.SectionList = new List<DocumentSection>();
            ParsePageList();
        }

        /// <summary>
        /// Example: ten pages with markers on pages 0, 3 and 7 give sections 0–2, 3–6 and 7–9.
        /// Pages before the first marker belong to no section, and a document with no markers
        /// yields an empty list.
        /// </summary>
        private void ParsePageList()
        {
            for(int x = 0; x < pageList.Count; x++)
            {
                //go through all the page bricks
                foreach (var brick in pageList[x].InnerBricks)
                {
                    // Exact type comparison, so subclasses of CompositeBrick do not take this
                    // branch; a composite with no marker among its direct children does not stop
                    // the scan of the page.
                    if(brick.GetType() == typeof(CompositeBrick) 
                        && ((CompositeBrick)brick).InnerBricks.Count > 0)
                    {
                        var smBrick = GetSectionMarkerBrick(((CompositeBrick)brick).InnerBricks);
                        if (smBrick != null)
                        {
                            ProcessSectionMarkerBrick(smBrick, x);
                            // Only the first marker on a page counts; a second marker on the same
                            // page is ignored.
                            break;
                        }
                    }
                    else if (IsSectionMarkerBrick(brick))
                    {
                        ProcessSectionMarkerBrick((RichTextBrick)brick, x);
                        break;
                    }
                    
                }
            }

            // The last section runs to the final page, since no later marker closed it.
            if(SectionList.Count > 0)
                SectionList[SectionList.Count - 1].EndPageIndex = pageList.Count -  1;
        }

        private void ProcessSectionMarkerBrick(RichTextBrick smBrick, int pageIndex)
        {        
            if(SectionList.Count > 0)
                SectionList[SectionList.Count - 1].EndPageIndex = pageIndex - 1;

            this.SectionList.Add(new DocumentSection
            {
                StartPageIndex = pageIndex,
                EndPageIndex = pageIndex,
                Name = smBrick.Text
            });
            // Hiding keeps the marker text out of the visible output, and the ID lets
            // IsSectionMarkerBrick match it again even when its owner is not a
            // ReportSectionMarker.
            smBrick.IsVisible = false;
            smBrick.ID = "SectionMarker";
        }

        private RichTextBrick GetSectionMarkerBrick(IList<Brick> bricks)
        {
            RichTextBrick smBrick = null;
            foreach (var brick in bricks)
            {
                if (IsSectionMarkerBrick(brick))
                {
                    smBrick = (RichTextBrick)brick;
                    break;
                }
            }
            return smBrick;
        }

        /// <summary>
        /// Requires the exact type RichTextBrick, owned by a ReportSectionMarker or already tagged
        /// with the marker ID.
        /// </summary>
        private bool IsSectionMarkerBrick(BrickBase brick)
        {
            return (brick.GetType() == typeof(RichTextBrick)
                && ((brick as RichTextBrick).BrickOwner.GetType() == typeof(ReportSectionMarker) || (brick as RichTextBrick).ID == "SectionMarker"));
        }

        #region List Implementation

        /// <summary>
        /// The list members forward to SectionList; changes made through them do not re-read or
        /// alter the page list.
        /// </summary>
        public int Count
        {
            get { return this.SectionList.Count; }
        }

        public bool IsReadOnly
        {
            get { return ((IList<DocumentSection>)this.SectionList).IsReadOnly; }
        }

        public DocumentSection this[int index]
        {
            get
            {
                return ((IList<DocumentSection>)this.SectionList)[index];
            }
            set
            {
                ((IList<DocumentSection>)this.SectionList)[index] = value;
            }
        }

        public int IndexOf(DocumentSection item)
        {
            return ((IList<DocumentSection>)this.SectionList).IndexOf(item);
        }

        public void Insert(int index, DocumentSection item)
        {
            ((IList<DocumentSection>)this.SectionList).Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            ((IList<DocumentSection>)this.SectionList).RemoveAt(index);
        }

        public void Add(DocumentSection item)
        {
            ((IList<DocumentSection>)this.SectionList).Add(item);
        }

        public void Clear()
        {
            ((IList<DocumentSection>)this.SectionList).Clear();
        }

        public bool Contains(DocumentSection item)
        {
            return ((IList<DocumentSection>)this.SectionList).Contains(item);
        }

        public void CopyTo(DocumentSection[] array, int arrayIndex)
        {
            ((IList<DocumentSection>)this.SectionList).CopyTo(array, arrayIndex);
        }

        public bool Remove(DocumentSection item)
        {
            return ((IList<DocumentSection>)this.SectionList).Remove(item);
        }
        public IEnumerator<DocumentSection> GetEnumerator()
        {
            return ((IList<DocumentSection>)this.SectionList).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((IList<DocumentSection>)this.SectionList).GetEnumerator();
        }
        #endregion
    }


    public class DocumentSection
    {
        public string Name;
        public int StartPageIndex;
        public int EndPageIndex;
        /// <summary>
        /// Inclusive count: StartPageIndex 3 and EndPageIndex 6 give 4 pages.
        /// </summary>
        public int PagesCount()
        {
            return EndPageIndex - StartPageIndex + 1;
        }
    }
}

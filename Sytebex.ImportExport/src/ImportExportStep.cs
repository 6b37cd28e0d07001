/*
 * Records a step's status and info text. Merging another step keeps the higher status and appends
 * its info on a new line.
 */
using Sytebex.Data.ImportExport;

namespace Sytebex.ImportExport
{
    public class ImportExportStep : IStep
    {
        public StepStatus Status { get; set; }
        public string Info { get; set; }

        public void Merge(ImportExportStep step)
        {
            MergeStatus(step.Status);
            AddInfo(step.Info);
        }

        protected void MergeStatus(StepStatus status)
        {
            // Relies on the numeric order of StepStatus values, so a higher value always wins.
            if (status > Status)
                Status = status;
        }

        protected void AddInfo(string info)
        {
            // The first info replaces a null or empty value, so there is no leading newline.
            if (string.IsNullOrEmpty(Info))
            {
                Info = info;
                return;
            }

            Info = Info + System.Environment.NewLine + info;
        }
    }
}

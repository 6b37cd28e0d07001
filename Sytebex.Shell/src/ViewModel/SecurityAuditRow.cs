 /*
  * Copies the timestamp, action and details of a SecurityAudit into a flat row object, so later
  * changes to the row's properties are not written back to the audit.
  */
 using System;
 using Sytebex.Data.Model;
 
 namespace Sytebex.Shell.ViewModel
 {
     public class SecurityAuditRow
     {
         public SecurityAuditRow(SecurityAudit securityAudit)
         {
             AtUtc = securityAudit.AtUtc;
             Action = securityAudit.Action;
             Details = securityAudit.Details;
         }
 
        public DateTime AtUtc { get; set; }
        public string Action { get; set; }
        public string Details { get; set; }
     }
 }

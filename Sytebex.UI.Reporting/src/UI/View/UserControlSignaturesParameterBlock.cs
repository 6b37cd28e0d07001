/*
 * Binds a check box and four name and company text boxes to a
 * SignaturesOptionsParameterBlockViewModel. The text boxes are enabled only while the check box is
 * checked. On each resize the width is split into two equal columns, contractor fields on the left
 * and customer fields on the right.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.Utils.Paint;
using Sytebex.UI.Reporting.UI.ViewModel;

namespace Sytebex.UI.Reporting.UI.View {
  public partial class UserControlSignaturesParameterBlock : UserControlReportParameters {

    public SignaturesOptionsParameterBlockViewModel SignaturesViewModel;

    public UserControlSignaturesParameterBlock() {
      InitializeComponent();
    }

    /// <summary>
    /// Rebinds only when a different instance is passed, so calling it again with the same view
    /// model adds no further bindings. The property name strings must match the view model's
    /// property names, or adding the binding fails at runtime.
    /// </summary>
    public void SetViewModel(SignaturesOptionsParameterBlockViewModel viewModel) {
      if (SignaturesViewModel != viewModel) {
        SignaturesViewModel = viewModel;
        chk_AddSignature.ResetBindings();
        chk_AddSignature.DataBindings.Add("Checked", SignaturesViewModel, "AddSignatures");

        txe_ContrName.ResetBindings();
        txe_ContrName.DataBindings.Add("Text", SignaturesViewModel, "ContractorName");

        txe_ContrComp.ResetBindings();
        txe_ContrComp.DataBindings.Add("Text", SignaturesViewModel, "ContractorCompany");

        txe_CustName.ResetBindings();
        txe_CustName.DataBindings.Add("Text", SignaturesViewModel, "CustomerName");

        txe_CustComp.ResetBindings();
        txe_CustComp.DataBindings.Add("Text", SignaturesViewModel, "CustomerCompany");
      }
    }

    /// <summary>
    /// The check box's left offset is used as the margin, giving margin, column, margin, column,
    /// margin. For example, Width 400 and l 10 give w = (400 - 30) / 2 = 185, and the right column
    /// starts at 205. Integer division drops an odd leftover pixel.
    /// </summary>
    private void UserControlSignatures_Resize(object sender, EventArgs e) {
      int l = chk_AddSignature.Left;
      int w = (Width - l * 3) / 2;

      lbl_ContrName.Width = w;
      txe_ContrName.Width = w;

      lbl_ContrComp.Width = w;
      txe_ContrComp.Width = w;

      lbl_CustName.Left = w + 2 * l;
      lbl_CustName.Width = w;
      txe_CustName.Left = w + 2 * l;
      txe_CustName.Width = w;

      lbl_CustComp.Left = w + 2 * l;
      lbl_CustComp.Width = w;
      txe_CustComp.Left = w + 2 * l;
      txe_CustComp.Width = w;
    }

    /// <summary>
    /// All four text boxes follow the check box state, so names entered while it is unchecked stay
    /// in the view model but cannot be edited.
    /// </summary>
    private void chk_AddSignature_CheckedChanged(object sender, EventArgs e) {
      txe_ContrName.Enabled = chk_AddSignature.Checked;
      txe_ContrComp.Enabled = chk_AddSignature.Checked;
      txe_CustName.Enabled = chk_AddSignature.Checked;
      txe_CustComp.Enabled = chk_AddSignature.Checked;
    }
  }
}

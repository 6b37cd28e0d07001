namespace Sytebex.Shell.View
{
	using Sytebex.Shell.Properties;
	partial class RateConsumptionItemView
	{
		/// <summary>
		/// Wires the popup menu and sizing; the container and this view share one resize handler.
		/// </summary>
		void InitializeComponentPart5() {
			this.panelContainer.Location = new System.Drawing.Point(0, 0);
			this.panelContainer.MinimumSize = new System.Drawing.Size(627, 569);
			this.panelContainer.Name = "panelContainer";
			this.panelContainer.Size = new System.Drawing.Size(627, 569);
			this.panelContainer.TabIndex = 19;
			this.panelContainer.Resize += new System.EventHandler(this.panelContainer_Resize);
			// 
			// panelName
			// 
			this.panelName.Controls.Add(this._labelName);
			this.panelName.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelName.Location = new System.Drawing.Point(0, 0);
			this.panelName.Name = "panelName";
			this.panelName.Size = new System.Drawing.Size(627, 31);
			this.panelName.TabIndex = 18;
			// 
			// popupMenu1
			// 
			this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItemCopySelectedCells),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItemCopySelectedTiers),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItemCopyAllTiers),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItemPaste, true)});
			this.popupMenu1.Manager = this.barManager1;
			this.popupMenu1.Name = "popupMenu1";
			// 
			// menuItemCopySelectedCells
			// 
			this.menuItemCopySelectedCells.Caption = "Copy Selected Cells";
			this.menuItemCopySelectedCells.Glyph = Resources.stackedlayout_16x16;
			this.menuItemCopySelectedCells.Id = 8;
			this.menuItemCopySelectedCells.LargeGlyph = Resources.stackedlayout_32x32;
			this.menuItemCopySelectedCells.Name = "menuItemCopySelectedCells";
			this.menuItemCopySelectedCells.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuItemCopySelectedCells_ItemClick);
			// 
			// menuItemCopySelectedTiers
			// 
			this.menuItemCopySelectedTiers.Caption = "Copy Selected Tiers";
			this.menuItemCopySelectedTiers.Glyph = Resources.insertrows_16x16;
			this.menuItemCopySelectedTiers.Id = 6;
			this.menuItemCopySelectedTiers.LargeGlyph = Resources.insertrows_32x32;
			this.menuItemCopySelectedTiers.Name = "menuItemCopySelectedTiers";
			this.menuItemCopySelectedTiers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuItemCopySelectedTiers_ItemClick);
			// 
			// menuItemCopyAllTiers
			// 
			this.menuItemCopyAllTiers.Caption = "Copy All Tiers";
			this.menuItemCopyAllTiers.Glyph = Resources.copy_16x16;
			this.menuItemCopyAllTiers.Id = 7;
			this.menuItemCopyAllTiers.LargeGlyph = Resources.copy_32x32;
			this.menuItemCopyAllTiers.Name = "menuItemCopyAllTiers";
			this.menuItemCopyAllTiers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuItemCopyAllTiers_ItemClick);
			// 
			// menuItemPaste
			// 
			this.menuItemPaste.Caption = "Paste";
			this.menuItemPaste.Glyph = Resources.paste_16x16;
			this.menuItemPaste.Id = 9;
			this.menuItemPaste.LargeGlyph = Resources.paste_32x32;
			this.menuItemPaste.Name = "menuItemPaste";
			this.menuItemPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuItemPaste_ItemClick);
			// 
			// barManager1
			// 
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this.panelChargeDetails;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.menuItemCopySelectedTiers,
            this.menuItemCopyAllTiers,
            this.menuItemCopySelectedCells,
            this.menuItemPaste});
			this.barManager1.MaxItemId = 10;
			// 
			// RateConsumptionItemView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelContainer);
			this.MinimumSize = new System.Drawing.Size(627, 569);
			this.Name = "RateConsumptionItemView";
			this.Size = new System.Drawing.Size(627, 569);
			this.Load += new System.EventHandler(this.RateConsumptionItemView_Load);
			this.Resize += new System.EventHandler(this.panelContainer_Resize);
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabsTOU)).EndInit();
			this.tabsTOU.ResumeLayout(false);
			this._tabOnPeak.ResumeLayout(false);
			this.panelConsumptionSizeUnits.ResumeLayout(false);
			this.panelConsumptionSizeUnits.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textSizeUnit10.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textSizeUnit9.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textSizeUnit8.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textSizeUnit7.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textSizeUnit6.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textSizeUnit5.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textSizeUnit4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textSizeUnit3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textSizeUnit2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textSizeUnit1.Properties)).EndInit();
			this.panelChargeDetails.ResumeLayout(false);
			this.panelChargeDetails.PerformLayout();
			this.panelDrawing.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panelThresholds.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bevel2)).EndInit();
			this.panelThreshold1.ResumeLayout(false);
			this.panelThreshold1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._comboThresholdUnit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._editThreshold1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._radioThreshold1.Properties)).EndInit();
			this.panelConsumptionQuestions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bevel1)).EndInit();
			this.panelConsumptionQuestions2.ResumeLayout(false);
			this.panelDenominatorOptions.ResumeLayout(false);
			this.panelDenominatorOptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._demandTouPeriod.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._comboDenominator.Properties)).EndInit();
			this.panelTierSizeUnit.ResumeLayout(false);
			this.panelTierSizeUnit.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._comboTierSizesUnit.Properties)).EndInit();
			this.panelTiersOptions.ResumeLayout(false);
			this.panelTiersOptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._radioHasTiers.Properties)).EndInit();
			this.panelThresholdsOptions.ResumeLayout(false);
			this.panelThresholdsOptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._radioHasThresholds.Properties)).EndInit();
			this.panelNoTieredCharge.ResumeLayout(false);
			this.panelNoTieredCharge.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.editConsumptionCharge.Properties)).EndInit();
			this.panelGroupCharges.ResumeLayout(false);
			this.panelGroupCharges.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditGroup10.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditGroup9.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditGroup8.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditGroup7.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditGroup6.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditGroup5.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditGroup4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditGroup3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditGroup2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditGroup1.Properties)).EndInit();
			this.panelTieredCharges.ResumeLayout(false);
			this.panelTieredCharges.PerformLayout();
			this.panelConsumptionSizeUnit2.ResumeLayout(false);
			this.panelConsumptionSizeUnit2.PerformLayout();
			this.panelConsumptionSizeUnit1.ResumeLayout(false);
			this.panelConsumptionSizeUnit1.PerformLayout();
			this.panelConsumptionSizeUnit10.ResumeLayout(false);
			this.panelConsumptionSizeUnit10.PerformLayout();
			this.panelConsumptionSizeUnit9.ResumeLayout(false);
			this.panelConsumptionSizeUnit9.PerformLayout();
			this.panelConsumptionSizeUnit8.ResumeLayout(false);
			this.panelConsumptionSizeUnit8.PerformLayout();
			this.panelConsumptionSizeUnit7.ResumeLayout(false);
			this.panelConsumptionSizeUnit7.PerformLayout();
			this.panelConsumptionSizeUnit6.ResumeLayout(false);
			this.panelConsumptionSizeUnit6.PerformLayout();
			this.panelConsumptionSizeUnit5.ResumeLayout(false);
			this.panelConsumptionSizeUnit5.PerformLayout();
			this.panelConsumptionSizeUnit4.ResumeLayout(false);
			this.panelConsumptionSizeUnit4.PerformLayout();
			this.panelConsumptionSizeUnit3.ResumeLayout(false);
			this.panelConsumptionSizeUnit3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.editConsumptionSize10.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editConsumptionCharge10.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editConsumptionSize9.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editConsumptionCharge9.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editConsumptionSize8.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editConsumptionCharge8.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editConsumptionSize7.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editConsumptionCharge7.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editConsumptionSize6.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editConsumptionCharge6.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editConsumptionSize5.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editConsumptionCharge5.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editConsumptionSize4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editConsumptionCharge4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editConsumptionSize3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editConsumptionCharge3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editConsumptionCharge2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editConsumptionSize2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editConsumptionSize1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.editConsumptionCharge1.Properties)).EndInit();
			this.panelConsumptionOptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl4)).EndInit();
			this.xtraTabControl4.ResumeLayout(false);
			this.xtraTabPage4.ResumeLayout(false);
			this.xtraTabPage4.PerformLayout();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.touPeriodsPanel)).EndInit();
			this.touPeriodsPanel.ResumeLayout(false);
			this.touPeriodsPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._SuperOnPeakActive.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._OnPeakActive.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._SuperOffPeakActive.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._PartPeakActive.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._OffPeakActive.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.touPeriodsBorder.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._effectiveTo.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._effectiveTo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._effectiveFrom.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._effectiveFrom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._season.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._consumptionItemName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._comboStraddleSeasons.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
			this.panelMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelCover)).EndInit();
			this.panelContainer.ResumeLayout(false);
			this.panelName.ResumeLayout(false);
			this.panelName.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}

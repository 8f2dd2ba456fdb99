/*
 * A menu page that hosts a FundManageViewPanel filling its whole area. The panel is created and
 * added in OnLoad, not in the constructor. RefreshData forwards to the panel's RefreshView and
 * does nothing before load, because _view is still null then.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using O.BizControl.BaseControl;
using DevExpress.XtraEditors;
using O.Common.Thread;
using O.Common.GlobalContext;

using O.BizControl.GridControls;

namespace O.Menu.Manage.FundManage
{
    /// <summary>
    /// 资金补仓
    /// </summary>
    public class FundManageView : OMenuBase
    {
        private FundManageViewPanel _view;

        private System.ComponentModel.IContainer components = null;

        public FundManageView()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            _view = new FundManageViewPanel();
            // The control name is a fixed identifier string assigned as is.
            _view.Name = "614029cafceb45f78387fe4f7ead3a50";
            _view.Dock = DockStyle.Fill;

            Controls.Add(_view);

            // The base OnLoad raises the Load event, so it runs after the panel is already in
            // Controls.
            base.OnLoad(e);
        }

        public override void RefreshData()
        {
            // Guards refresh calls that arrive before OnLoad has created the panel.
            if (_view == null) return;
            _view.RefreshView();
        }




        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "资金补仓";
        }

    }
}

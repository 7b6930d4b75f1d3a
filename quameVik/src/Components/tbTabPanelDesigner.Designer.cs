using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace quameVik.Components
{
    internal class tbTabPanelDesigner : ParentControlDesigner
    {
        private DesignerVerbCollection m_verbs;
        private DesignerVerb m_addParent;

        public tbTabPanelDesigner()
        {
        }

        public override void Initialize(IComponent component)
        {
            ISelectionService service;

            base.Initialize(component);
            base.AutoResizeHandles = true;

            service = (ISelectionService)GetService(typeof(ISelectionService));
            if (service != null)
            {
                service.SelectionChanged += new EventHandler(service_SelectionChanged);
            }

            IComponentChangeService changeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
            if (changeService != null)
            {
                changeService.ComponentChanged += new ComponentChangedEventHandler(changeService_ComponentChanged);
            }

            tbTabPanel DockPanel = (tbTabPanel)component;

        }

        public override DesignerVerbCollection Verbs
        {
            get
            {

                if (m_verbs == null)
                {
                    m_addParent = new DesignerVerb("", new EventHandler(AddParent_Click));

                    m_verbs = new DesignerVerbCollection();
                    m_verbs.Add(new DesignerVerb("Add Page", new EventHandler(AddPage_Click)));

                    m_verbs.Add(m_addParent);
                }
                if ((this.Control != null))
                {


                    m_addParent.Enabled = (((tbTabPanel)Control).Pages.Count > 0);

                }

                return m_verbs;

            }
        }

        private void AddPage_Click(object sender, EventArgs e)
        {
            ((tbTabPanel)Component).Pages.Add("TabPage1", "TabPage1");
        }

        private void AddParent_Click(object sender, EventArgs e)
        {
            tbTabPanel panel = (tbTabPanel)(base.Component);

        }

        private void service_SelectionChanged(object sender, EventArgs e)
        {
        }

        private void changeService_ComponentChanged(object sender, ComponentChangedEventArgs ce)
        {
            check_Controls();
        }

        private void check_Controls()
        {
            if (m_addParent == null) { return; }

            tbTabPanel tabPanel = null;

            if (this.Control != null) { tabPanel = (tbTabPanel)(this.Control); }
            if (tabPanel != null) { m_addParent.Enabled = tabPanel.Pages.Count > 0; };

        }
    }
}

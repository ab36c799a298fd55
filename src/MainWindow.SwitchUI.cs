/*
 * Reconfigures the wizard form for the platform selected by the int code (1 to 4): it renames the
 * first tab, shows or hides option controls and sets the start button's caption. When called from
 * a non-UI thread, it re-invokes itself on the UI thread through the SharedDel delegate. Codes
 * outside 1 to 4 change nothing.
 */
using System;
using System.Windows.Forms;

namespace XMLConverterWizard
{
    public partial class MainWindow : Form
    {
        private void SwitchUI(int platform)
        {
            try
            {
                // Only the UI thread may touch these controls; any other thread takes the else
                // branch below.
                if( this.tabControl1.InvokeRequired == false)
                {
                    switch( platform )
                    {
                        case 1:
                            tabControl1.TabPages[0].Text = "File Options";
                            // None of the four cases adds the Verification tab back, so once
                            // removed it stays removed for the life of the form.
                            tabControl1.TabPages.Remove( Verification );
                            c746d10cbef4b6b126b61ceedca9fb028.Visible = true;
                            nextButton.Visible = false;
                            ce50da94d702252d2366f6b058ce91f9e.Visible = false;
                            c0b1ae00787ba58c3bd7afb61ba05bc7d.Visible = false;
                            c2674bf47040a4c8f1d5f1257b7a17e0e.Visible = false;
                            c707a41c596f657362ca73eccc3e52fd2.Visible = false;
                            c83c67a356b7a1372063192b2fb57b69e.Visible = false;
                            cd4f914739538fb3babd2a8a0363ae36f.Visible = false;
                            c531eb943a6bce4f1ed1c067e29fa5197.Visible = false;
                            c0671080e56788eab6bc51d00ca128d7c.Visible = false;
                            mailboxPanel.Visible = false;
                            cf019d92827414d9a05a8293f35e27de4.Visible = false;
                            break;
                        case 2:
                            tabControl1.TabPages[0].Text = "Lotus Notes Options";
                            tabControl1.TabPages.Remove(Verification);
                            nextButton.Visible = true;
                            cd4f914739538fb3babd2a8a0363ae36f.Visible = true;
                            c0b1ae00787ba58c3bd7afb61ba05bc7d.Visible = true;
                            c2674bf47040a4c8f1d5f1257b7a17e0e.Visible = true;
                            c707a41c596f657362ca73eccc3e52fd2.Visible = true;
                            c83c67a356b7a1372063192b2fb57b69e.Visible = true;
                            ce50da94d702252d2366f6b058ce91f9e.Visible = true;
                            c746d10cbef4b6b126b61ceedca9fb028.Visible = false;
                            c531eb943a6bce4f1ed1c067e29fa5197.Visible = false;
                            mailboxPanel.Visible = false;
                            c0671080e56788eab6bc51d00ca128d7c.Visible = false;
                            cf019d92827414d9a05a8293f35e27de4.Visible = false;
                            break;
                        // Unlike cases 1 and 2, this case leaves mailboxPanel's siblings
                        // c0671080e56788eab6bc51d00ca128d7c and cf019d92827414d9a05a8293f35e27de4
                        // untouched, so their visibility is whatever the previous call left.
                        case 3:
                            tabControl1.TabPages[0].Text = "MS Exchange";
                            tabControl1.TabPages.Remove(Verification);
                            c531eb943a6bce4f1ed1c067e29fa5197.Visible = true;
                            nextButton.Visible = true;
                            cd4f914739538fb3babd2a8a0363ae36f.Visible = true;
                            c0b1ae00787ba58c3bd7afb61ba05bc7d.Visible = false;
                            c2674bf47040a4c8f1d5f1257b7a17e0e.Visible = false;
                            c707a41c596f657362ca73eccc3e52fd2.Visible = false;
                            c83c67a356b7a1372063192b2fb57b69e.Visible = false;
                            c746d10cbef4b6b126b61ceedca9fb028.Visible = false;
                            ce50da94d702252d2366f6b058ce91f9e.Visible = false;
                            mailboxPanel.Visible = false;
                            startButton.Text = StringTable.Get(2736);
                            break;
                        // This case sets only a few controls and keeps the Verification tab; every
                        // other control keeps the visibility set by the earlier call.
                        case 4:
                            tabControl1.TabPages[0].Text = "SmartForms";
                            mailboxPanel.Visible = true;
                            c531eb943a6bce4f1ed1c067e29fa5197.Visible = false;
                            startButton.Text = StringTable.Get(2780);
                            // When the flag is true, the checkbox is also unchecked, so a hidden
                            // box can never stay checked; when false, it is shown with its check
                            // state unchanged.
                            if (c3a66f92dce0a16fe7ab404979d185b9e)
                            {
                                cd93a43d56f81895ddb949c801e160aea.Checked = false;
                                cd93a43d56f81895ddb949c801e160aea.Visible = false;
                            }
                            else
                            {
                                cd93a43d56f81895ddb949c801e160aea.Visible = true;
                            }
                            // This overrides the caption set just above. For example,
                            // selected_choice 32 with domainbaseCheckbox checked gives the 2797
                            // string, while 32 unchecked keeps 2780.
                            if ((selected_choice == 31 || selected_choice == 32 || selected_choice == 33)
                                && domainbaseCheckbox.Checked)
                            {
                                startButton.Text = StringTable.Get(2797);
                            }
                            // This runs after mailboxPanel is made visible, so the tree is
                            // refreshed for the panel now on screen.
                            UpdateMailboxTreeView();
                            break;
                    }
                }
                else
                {
                    // Invoke blocks until the UI thread has run SwitchUI with the same platform
                    // code, and that call then takes the branch above.
                    MainWindow.SharedDel objDelegate = new MainWindow.SharedDel(SwitchUI);
                    object[] args = new object[]{platform};
                    // An exception thrown inside the marshalled call comes back through Invoke and
                    // is caught by the handler below.
                    this.Invoke(objDelegate, args);
                }

            }

            catch (Exception error)
            {
            }
        }
    }
}

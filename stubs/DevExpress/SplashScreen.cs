// Stand-in for DevExpress.XtraSplashScreen and DevExpress.XtraWaitForm (DevExpress is served by no
// registry): shows one wait form at a time without blocking the caller.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraWaitForm
{
    /// <summary>The base of a wait form that SplashScreenManager shows.</summary>
    public class WaitForm : Form
    {
        public virtual void SetDescription(string description)
        {
            Text = description;
        }
    }
}

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager
    {
        private static SplashScreenManager current;
        private readonly XtraWaitForm.WaitForm waitForm;

        private SplashScreenManager(XtraWaitForm.WaitForm waitForm)
        {
            this.waitForm = waitForm;
        }

        /// <summary>The manager of the wait form on show, or null when none is.</summary>
        public static SplashScreenManager Default
        {
            get { return current; }
        }

        /// <summary>
        /// Creates a wait form of the given type and shows it modeless; the fade flags are taken
        /// but not animated. A type that is not a WaitForm throws only when throwOnError is true.
        /// </summary>
        public static void ShowForm(Form parentForm, Type waitFormType, bool useFadeIn, bool useFadeOut, bool throwOnError)
        {
            CloseForm(false);
            XtraWaitForm.WaitForm form = Activator.CreateInstance(waitFormType) as XtraWaitForm.WaitForm;
            if (form == null)
            {
                if (throwOnError)
                    throw new ArgumentException("Not a wait form: " + waitFormType);
                return;
            }
            form.StartPosition = FormStartPosition.CenterScreen;
            form.ShowInTaskbar = false;
            form.Show();
            form.Update();
            current = new SplashScreenManager(form);
        }

        public void SetWaitFormDescription(string description)
        {
            waitForm.SetDescription(description);
            waitForm.Update();
        }

        public static void CloseForm(bool throwOnError)
        {
            if (current == null)
            {
                if (throwOnError)
                    throw new InvalidOperationException("No wait form is shown.");
                return;
            }
            current.waitForm.Close();
            current.waitForm.Dispose();
            current = null;
        }
    }
}

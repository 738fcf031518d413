/*
 * Shows a LoadingScreen splash on a separate background STA thread with its own message loop, so
 * the splash keeps painting while the calling thread is busy. The constructor blocks until the
 * splash has been shown. Dispose marshals Close onto the splash thread and joins it, so a using
 * block around long work brings the splash up and takes it down.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Forms = System.Windows.Forms;

namespace Torlezo
{
    public class PleaseWait : IDisposable
    {
        private Forms.Form mSplash = null;
        private Point mLocation;
        private Thread mThread;
        private ManualResetEvent mShown = new ManualResetEvent(false);
        public PleaseWait(Point location)
        {
            mLocation = location;
            Thread t = new Thread(new ThreadStart(workerThread));
            t.IsBackground = true;
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            mThread = t;
            // Dispose needs the splash window, so the work starts once it is shown.
            mShown.WaitOne();
        }
        public void Dispose()
        {
            // Make it go away
            mSplash.Invoke(new MethodInvoker(stopThread));
            // Closing the form ends Application.Run, so the worker thread finishes and Join
            // returns.
            mThread.Join();
        }


        private void stopThread()
        {
            mSplash.Close();
        }
        private void workerThread()
        {
            mSplash = new LoadingScreen();
            mSplash.StartPosition = FormStartPosition.Manual;
            mSplash.Location = mLocation;
            mSplash.TopMost = true;
            mSplash.Shown += (sender, e) => mShown.Set();
            Forms.Application.Run(mSplash);
        }
    }
}

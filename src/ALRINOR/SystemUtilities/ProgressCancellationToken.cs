/*
 * Tracks an operation's progress, either reported directly through Report or, once children are
 * added, computed as the mean of the children's progress. Each child change copies that child's
 * title and description onto this token before the progress is recomputed. Progress changes raise
 * ProgressChanged; any listener exception is logged and swallowed. Cancel sets this token's flag
 * and then cascades to every child; callers poll ThrowIfCancellationRequested or
 * IsCancellationRequested.
 */
using ALRINOR.SystemUtilities;
using System;
using System.Collections.Generic;

namespace ALRINOR.SystemUtilities
{
    public class ProgressCancellationToken : IProgressTransaction
    {
        #region PrivateFields

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private readonly List<IProgressTransaction> m_subTransactions;
        private float m_progress;
        private bool m_canceled;
        #endregion

        #region Constructor

        public ProgressCancellationToken()
        {
            m_subTransactions = new List<IProgressTransaction>();
        }
        #endregion

        #region Private Methods

        private void SubTranactionProgressChanged(IProgressTransaction transaction)
        {
            this.Title = transaction.Title;
            this.Description = transaction.Description;
            // A child at zero or below forces this token to -1, which the setter always accepts
            // because negative values skip the change threshold.
            if (transaction.Progress <= 0)
            {
                this.Progress = -1;
                return;
            }

            RefreshProgress();
        }

        private void RefreshProgress()
        {
            // Plain mean of the children, e.g. 40 and 80 give 60. Add calls this only after
            // inserting a child, so the count is at least one there.
            float sum = 0;
            this.m_subTransactions.ForEach(progressTransaction => { sum += progressTransaction.Progress; });
            //accumulate all prtogresses
            Progress = sum / m_subTransactions.Count;
        }

        #endregion

        #region public Methods
        public void Report(float value)
        {
            // With any children present, progress comes only from them, so direct reports are
            // rejected.
            if (m_subTransactions.Count > 0)
            {
                throw new NotSupportedException("its not supported to update progress if a collection of SubTransactions exists");
            }
            this.Progress = value;
        }

        #region IProgressTransaction Members

        public string Title
        { get; set; }

        public string Description
        { get; set; }

        public float Progress
        {
            get { return m_progress; }
            private set
            {
                
                // Changes of 0.01 or less are dropped to avoid flooding listeners, e.g. 50 to
                // 50.005 raises nothing; values above 100 are stored as 100.
                if (value < 0 || Math.Abs(value - this.m_progress) > 0.01)
                {
                    m_progress = value > 100 ? 100 : value;
                    try
                    {
                        if (null != ProgressChanged)
                        {
                            ProgressChanged(m_progress);
                        }
                    }
                    catch (Exception e)
                    {
                        log.Debug(e.Message, e);
                    }
                }
            }
        }

        public event ProgressTransactionEvents.OnProgressChangedEventHandler ProgressChanged;

        public IEnumerable<IProgressTransaction> SubTransactions
        {
            get { return m_subTransactions; }
        }

        public void Add(IProgressTransaction transaction)
        {
            m_subTransactions.Add(transaction);
            // The handler ignores the reported value and rereads the child itself. It is never
            // unsubscribed, so the child keeps this token reachable.
            transaction.ProgressChanged += (float f) => { this.SubTranactionProgressChanged(transaction); };
            this.RefreshProgress();
        }

        public void Cancel()
        {
            m_canceled = true;
            m_subTransactions.ForEach(item => { item.Cancel(); });
        }

        public void ThrowIfCancellationRequested()
        {
            if (m_canceled)
            {
                throw new TransactionCanceledException();
            }
        }

        public bool IsCancellationRequested
        {
            get { return m_canceled; }
        }

        #endregion

        #endregion

    }
}

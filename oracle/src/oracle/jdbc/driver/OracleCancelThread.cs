/*
 * Cancels a statement after a delay on its own thread: the constructor stores the statement and
 * converts the timeout from seconds to milliseconds, and run sleeps that long before calling
 * cancel. If the thread is interrupted while sleeping, or cancel throws an SQLException, run ends
 * silently. stopMe ends the thread through stop.
 */
namespace oracle.jdbc.driver
{
    public class OracleCancelThread : java.lang.Thread
    {
        internal oracle.jdbc.driver.OracleStatement statement;
        
        internal long timeout;
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                159, 165, 232, 76, 110, 231, 49})]
        public OracleCancelThread(oracle.jdbc.driver.OracleStatement os, int i)
        {
            // Seconds become milliseconds for sleep, e.g. 30 gives 30000.
            this.timeout = i * 1000;
            this.statement = os;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                0, 171, 251, 61, 226, 69, 225, 59, 226, 72, 225, 54})]
        public override void run()
        {
            try
            {
                try
                {
                    // An interrupt here skips the cancel entirely.
                    java.lang.Thread.sleep(this.timeout);
                    this.statement.cancel();
                }
                catch (java.sql.SQLException)
                {
                }
            }
            catch (java.lang.InterruptedException)
            {
            }
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [IKVM.Attributes.LineNumberTable(new byte[] {
                15, 8})]
        public virtual void stopMe()
        {
            this.stop();
        }
    }
}

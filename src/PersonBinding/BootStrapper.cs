/*
 * Marks the thread as single-threaded apartment, creates MyApp and returns the exit code its Run
 * call yields.
 */
namespace BootStrapper {
    public class EntryPoint {
        [System.STAThread()]
        public static int Main(string[] args) {
            System.Threading.Thread.CurrentThread.ApartmentState = System.Threading.ApartmentState.STA;
            System.Windows.Application application = new PersonBinding.MyApp();
            return application.Run(args);
        }
    }
}

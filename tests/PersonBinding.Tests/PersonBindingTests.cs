/*
 * Runs the whole program through its entry point with scripted console input and checks the
 * printed screens, then checks the sorter, style selector, age transformer and filter directly at
 * their bounds. Each scenario test reads a message or a list line from the screen that follows its
 * input line.
 */
namespace PersonBinding.Tests {
    using Xunit;

    public class PersonBindingTests {
        // Starts the program through its entry point with the typed lines and returns what it prints, split at each
        // window print: screens[1] is the print at Show, screens[n + 1] the one after line n, each followed by line n + 1's messages.
        private static string[] Screens(string input) {
            System.IO.StringWriter output = new System.IO.StringWriter();
            // Console input and output are process-wide, so each call replaces both before Main
            // reads its lines.
            System.Console.SetIn(new System.IO.StringReader(input));
            System.Console.SetOut(output);
            Assert.Equal(0, BootStrapper.EntryPoint.Main(new string[0]));
            return output.ToString().Split("== PersonBinding ==");
        }

        private static string Message(string name, int age) {
            return string.Format("Name is '{0}' and you are {1} years old", name, age);
        }

        [Fact]
        public void StartShowsWindowWithButtonsAndPersonsInTheirStyle() {
            // With no input, ReadLine gives null at once, so only the print at Show happens: the
            // empty text before it plus one screen make two parts.
            string[] screens = Screens("");
            Assert.Equal(2, screens.Length);
            Assert.Contains("* 0 PersonStyle: John 10 (Green)\n  1 PersonStyle: Tom 8 (Green)\n[showButton] Show\n[birthdayButton] Birthday\n[addPersonButton] Add person\n[sortButton] Sort\n[filterButton] Filter", screens[1].Replace("\r", ""));
        }

        [Fact]
        public void ShowNamesTheCurrentPerson() {
            string[] screens = Screens("showButton\n1\nshowButton\n");
            Assert.Contains(Message("John", 10), screens[1]);
            Assert.Contains(Message("Tom", 8), screens[3]);
        }

        [Fact]
        public void BirthdayAddsAYear() {
            string[] screens = Screens("birthdayButton\nshowButton\n");
            Assert.Contains(Message("John", 11), screens[2]);
        }

        [Fact]
        public void AddPersonAddsChrisInTheOldStyle() {
            // Chris at 34 gets OldPersonStyle because 34 is at least 30, and Red because 34 is
            // over 18, as the bound test below fixes.
            string[] screens = Screens("addPersonButton\n2\nshowButton\n");
            Assert.Contains("  2 OldPersonStyle: Chris 34 (Red)", screens[2]);
            Assert.Contains(Message("Chris", 34), screens[3]);
        }

        [Fact]
        public void SortOrdersByNameAndSecondSortRestores() {
            string[] screens = Screens("addPersonButton\nsortButton\n0\nshowButton\nsortButton\n");
            Assert.Contains(Message("Chris", 34), screens[4]);
            Assert.Matches("John[^\n]*\n[^\n]*Tom[^\n]*\n[^\n]*Chris", screens[6]);
        }

        [Fact]
        public void FilterKeepsAdultsOnlyAndSecondFilterRestores() {
            string[] screens = Screens("filterButton\nfilterButton\naddPersonButton\nfilterButton\n1\nshowButton\n");
            Assert.DoesNotContain("PersonStyle", screens[2]);
            Assert.Contains("John", screens[3]);
            Assert.Contains("Tom", screens[3]);
            Assert.Contains(Message("Chris", 34), screens[6]);
        }

        [Fact]
        public void SorterPutsOneNameInAgeOrder() {
            PersonSorter sorter = new PersonSorter();
            // With equal names the ages decide: 9 sorts before 40, and equal name and age compare
            // as 0.
            Assert.True((sorter.Compare(new Person("Ann", 9), new Person("Ann", 40)) < 0));
            Assert.True((sorter.Compare(new Person("Ann", 40), new Person("Ann", 9)) > 0));
            Assert.Equal(0, sorter.Compare(new Person("Ann", 9), new Person("Ann", 9)));
        }

        [Fact]
        public void LookAndFilterRulesHoldAtTheirBounds() {
            // Each pair sits on a rule's bound: the style switches at 30, the foreground turns
            // from Green to Red above 18, any other property gets the age unchanged, and the
            // filter keeps ages 18 and up.
            System.Windows.Style young = new System.Windows.Style();
            System.Windows.Style old = new System.Windows.Style();
            PersonStyleSelector selector = new PersonStyleSelector(young, old);
            Assert.Same(young, selector.SelectStyle(new Person("Ann", 29), null));
            Assert.Same(old, selector.SelectStyle(new Person("Ann", 30), null));
            System.Windows.DependencyProperty foreground = new System.Windows.DependencyProperty();
            foreground.Name = "Foreground";
            System.Windows.DependencyProperty other = new System.Windows.DependencyProperty();
            other.Name = "TextContent";
            AgeTransformer transformer = new AgeTransformer();
            Assert.Same(System.Windows.Media.Brushes.Green, transformer.Transform(18, foreground, null));
            Assert.Same(System.Windows.Media.Brushes.Red, transformer.Transform(19, foreground, null));
            Assert.Equal(19, transformer.Transform(19, other, null));
            PersonFilter filter = new PersonFilter();
            Assert.False(filter.Contains(new Person("Ann", 17)));
            Assert.True(filter.Contains(new Person("Ann", 18)));
        }
    }
}

/*
 * Person holds a name and an age and raises PropertyChanged whenever either is set. The other
 * classes help a list of people: one orders them by name then age, one keeps adults, one picks a
 * foreground brush from an age, and one chooses between two item styles. PersonsSource is a
 * collection seeded with two people. The sorter, filter and style selector cast each item to
 * Person, so every item in a view that uses them has to be one.
 */
namespace PersonBinding {
    using System;
    using System.ComponentModel;
    
    using System.Reflection;
    
    
    public class Person : System.ComponentModel.IPropertyChange {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private string name;
        private int age;
        /// <summary>
        /// Subscribers are checked first because invoking an event that has no handlers would
        /// dereference a null delegate.
        /// </summary>
        private void FirePropertyChanged(string propertyName) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        public string Name {
            get {
                return this.name;
            }
            set {
                this.name = value;
                this.FirePropertyChanged("Name");
            }
        }
        public int Age {
            get {
                return this.age;
            }
            set {
                this.age = value;
                this.FirePropertyChanged("Age");
            }
        }
        /// <summary>
        /// The fields are assigned directly, so building a Person raises no PropertyChanged.
        /// </summary>
        public Person(string name, int age) {
            this.name = name;
            this.age = age;
        }
    }
    
    /// <summary>
    /// This is a class to sort on Name, and, if the names are equal, on Age.
    /// </summary>
    internal class PersonSorter : System.Collections.IComparer {
        public int Compare(object x, object y) {
            Person firstPerson = ((Person)(x));
            Person secondPerson = ((Person)(y));
            // Names are compared with string.CompareTo, which orders by the current culture; age
            // decides only when names tie.
            int result = firstPerson.Name.CompareTo(secondPerson.Name);
            if ((result != 0)) {
                return result;
            }
            else {
                // On a name tie the result is -1, 0 or 1, so John aged 10 against John aged 8
                // gives 1 and the 8-year-old sorts first.
                int ageResult = 0;
                if ((firstPerson.Age < secondPerson.Age)) {
                    ageResult = -1;
                }
                else {
                    if ((firstPerson.Age > secondPerson.Age)) {
                        ageResult = 1;
                    }
                }
                return ageResult;
            }
        }
    }
    
    internal class PersonFilter : System.Windows.Data.IContains {
        public bool Contains(object item) {
            Person person = ((Person)(item));
            // Keeps people aged 18 or older, so the seeded John (10) and Tom (8) are hidden, while
            // a 34-year-old stays.
            return (person.Age >= 18);
        }
    }
    
    public class AgeTransformer : System.Windows.Data.IDataTransformer {
        public object InverseTransform(object obj, System.Reflection.PropertyInfo info, System.Globalization.CultureInfo culture) {
            return obj;
        }
        public object Transform(object obj, System.Windows.DependencyProperty dp, System.Globalization.CultureInfo culture) {
            int age = ((int)(obj));
            // Only a Foreground target gets a brush, and any other property gets the age back
            // unchanged. Age 34 yields Red, while exactly 18 yields Green because the test is
            // strictly greater.
            if ((dp.Name == "Foreground")) {
                if ((age > 18)) {
                    return System.Windows.Media.Brushes.Red;
                }
                else {
                    return System.Windows.Media.Brushes.Green;
                }
            }
            else {
                return obj;
            }
        }
    }
    
    public class PersonStyleSelector : System.Windows.Controls.StyleSelector {
        private System.Windows.Style youngStyle;
        private System.Windows.Style oldStyle;
        public PersonStyleSelector(System.Windows.Style youngStyle, System.Windows.Style oldStyle) {
            this.youngStyle = youngStyle;
            this.oldStyle = oldStyle;
        }
        public override System.Windows.Style SelectStyle(object item, System.Windows.FrameworkElement container) {
            Person person = ((Person)(item));
            // Ages below 30 get the young style, so 29 counts as young and 30 as old.
            if ((person.Age < 30)) {
                return this.youngStyle;
            }
            else {
                return this.oldStyle;
            }
        }
    }
    
    public class PersonsSource : System.Windows.Data.ArrayListDataCollection {
        public PersonsSource() {
            this.Add(new Person("John", 10));
            this.Add(new Person("Tom", 8));
        }
    }
}

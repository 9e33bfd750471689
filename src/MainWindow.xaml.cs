/*
 * Runs a multiple-choice quiz in one window. The load button deserializes a list of questions from
 * questions.xml, binds the question text and up to four answer labels to ActualQuestion, and shows
 * the first question. The previous and next handlers first store the checked radio button as a
 * letter a–d into the current question, then move AktIndex, swap ActualQuestion and restore that
 * question's stored letter. The end handler counts correct, wrong and unanswered questions from
 * those letters. The review handler resets the index to -1, locks the radio buttons and sets
 * review, then reuses the next handler, which in review mode also colours the correct answer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace MideRia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        
        /// <summary>
        /// Replaced as a whole by the deserialized list on load; every navigation handler indexes
        /// it through AktIndex.
        /// </summary>
        List<Question> questions = new List<Question>();
        Question actualQuestion = null;
        /// <summary>
        /// -1 means no question is shown yet; the review handler sets it back to -1 so the
        /// increment in btn_next_Click lands on 0.
        /// </summary>
        int aktIndex = -1;
        /// <summary>
        /// Set only by the review handler and never cleared in this class; while true, moving
        /// between questions also colours the correct answer.
        /// </summary>
        bool review = false;
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The selection is saved before the radio buttons are cleared below, otherwise the answer
        /// to the question being left would be lost. On the last question only the save runs: with
        /// 3 questions, AktIndex 1 moves to 2, but at 2 the test 2 &lt; 2 fails and the view stays.
        /// </summary>
        private void btn_next_Click(object sender, RoutedEventArgs e)
        {
            //pokud je otazka pryni uzivatel oznacil tak si ji uloz
            if (radioButton1.IsChecked == true) ActualQuestion.MarkedAnsware = "a";
            if (radioButton2.IsChecked == true) ActualQuestion.MarkedAnsware = "b";
            if (radioButton3.IsChecked == true) ActualQuestion.MarkedAnsware = "c";
            if (radioButton4.IsChecked == true) ActualQuestion.MarkedAnsware = "d";

            //pokud podminka plati pokud index otazky je mensi nez pocet vsech otazek (-1 protoze 0 je prvni otazka)
            if (AktIndex < questions.Count() - 1)
            {
                //v kazte otazce resetuj radiobuttony
                radioButton1.IsChecked = false;
                radioButton2.IsChecked = false;
                radioButton3.IsChecked = false;
                radioButton4.IsChecked = false;

                // The buttons were cleared just above so that a question with no stored letter
                // shows no selection instead of the previous question's.
                AktIndex = AktIndex + 1;

                // Assigning ActualQuestion raises PropertyChanged, so the bindings created in the
                // load handler re-read the question text and answer labels.
                ActualQuestion = questions[AktIndex];

                // Hidden keeps the fourth button's layout space, unlike Collapsed; any count other
                // than four hides it.
                if (ActualQuestion.Answares.Count == 4)
                    radioButton4.Visibility = Visibility.Visible;
                else
                    radioButton4.Visibility = Visibility.Hidden;


                // Restores the letter stored on an earlier visit; a value outside a–d selects
                // nothing.
                if (!string.IsNullOrEmpty(ActualQuestion.MarkedAnsware))
                {
                    switch (ActualQuestion.MarkedAnsware)
                    {
                        case "a":
                            radioButton1.IsChecked = true;
                            break;
                        case "b":
                            radioButton2.IsChecked = true;
                            break;
                        case "c":
                            radioButton3.IsChecked = true;
                            break;
                        case "d":
                            radioButton4.IsChecked = true;
                            break;
                        default:
                            break;
                    }
                }
                // All four buttons are first reset to white so colours from the previous question
                // do not remain, then only the button of the correct answer is coloured: green
                // when the stored letter matches, red when it differs or is missing. Example:
                // correct "c", marked "b" gives a red third button.
                if (review)
                {
                    SolidColorBrush result_brush = new SolidColorBrush(Colors.Red);
                    // This is an exact, case-sensitive string match, so CorrectAnsware must hold a
                    // lower-case letter a–d for an answer to count as right.
                    if (ActualQuestion.CorrectAnsware == ActualQuestion.MarkedAnsware) result_brush = new SolidColorBrush(Colors.Green);
                    
                    radioButton1.Foreground = new SolidColorBrush(Colors.White);
                    radioButton2.Foreground = new SolidColorBrush(Colors.White);
                    radioButton3.Foreground = new SolidColorBrush(Colors.White);
                    radioButton4.Foreground = new SolidColorBrush(Colors.White);

                    switch (ActualQuestion.CorrectAnsware)
                    {
                        case "a":
                            radioButton1.Foreground= result_brush;
                            break;
                        case "b":
                            radioButton2.Foreground = result_brush;
                            break;
                        case "c":
                            radioButton3.Foreground = result_brush;
                            break;
                        case "d":
                            radioButton4.Foreground = result_brush;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of btn_next_Click moving one question back; on the first question (AktIndex 0) it
        /// only stores the current selection.
        /// </summary>
        private void btn_prev_Click(object sender, RoutedEventArgs e)
        {
            if (radioButton1.IsChecked == true) ActualQuestion.MarkedAnsware = "a";
            if (radioButton2.IsChecked == true) ActualQuestion.MarkedAnsware = "b";
            if (radioButton3.IsChecked == true) ActualQuestion.MarkedAnsware = "c";
            if (radioButton4.IsChecked == true) ActualQuestion.MarkedAnsware = "d";
        
            if (AktIndex > 0)
            {
                radioButton1.IsChecked = false;
                radioButton2.IsChecked = false;
                radioButton3.IsChecked = false;
                radioButton4.IsChecked = false;

                AktIndex = AktIndex - 1;

                ActualQuestion = questions[AktIndex];
                
                if (ActualQuestion.Answares.Count == 4)
                    radioButton4.Visibility = Visibility.Visible;
                else
                    radioButton4.Visibility = Visibility.Hidden;


                if (!string.IsNullOrEmpty(ActualQuestion.MarkedAnsware))
                {
                    switch (ActualQuestion.MarkedAnsware)
                    {
                        case "a":
                            radioButton1.IsChecked = true;
                            break;
                        case "b":
                            radioButton2.IsChecked = true;
                            break;
                        case "c":
                            radioButton3.IsChecked = true;
                            break;
                        case "d":
                            radioButton4.IsChecked = true;
                            break;
                        default:
                            break;
                    }
                }
                // Same colouring as when moving forward, so review works in both directions.
                if (review)
                {
                    SolidColorBrush result_brush = new SolidColorBrush(Colors.Red);
                    if (ActualQuestion.CorrectAnsware == ActualQuestion.MarkedAnsware) result_brush = new SolidColorBrush(Colors.Green);

                    radioButton1.Foreground = new SolidColorBrush(Colors.White);
                    radioButton2.Foreground = new SolidColorBrush(Colors.White);
                    radioButton3.Foreground = new SolidColorBrush(Colors.White);
                    radioButton4.Foreground = new SolidColorBrush(Colors.White);

                    switch (ActualQuestion.CorrectAnsware)
                    {
                        case "a":
                            radioButton1.Foreground = result_brush;
                            break;
                        case "b":
                            radioButton2.Foreground = result_brush;
                            break;
                        case "c":
                            radioButton3.Foreground = result_brush;
                            break;
                        case "d":
                            radioButton4.Foreground = result_brush;
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even of the same instance, which
        /// refreshes every binding whose path starts with ActualQuestion.
        /// </summary>
        public Question ActualQuestion 
        {
            get
            {
                return actualQuestion;
            }
            set
            {
                actualQuestion = value;
                OnPropertyChanged("ActualQuestion");
            }
        }

        /// <summary>
        /// Drives the question counter binding; the setter notifies on every assignment, including
        /// the -1 set by review.
        /// </summary>
        public int AktIndex
        {
            get
            {
                return aktIndex;
            }
            set
            {
                aktIndex = value;
                OnPropertyChanged("AktIndex");
            }
        }
        /// <summary>
        /// Opens questions.xml relative to the process working directory. Any exception in the
        /// block, whether from opening the file, malformed XML or an empty list at questions[0],
        /// ends in the message box below.
        /// </summary>
        private void btn_Load_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                TextReader reader = new StreamReader("questions.xml");

                XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<Question>));
                XmlTextReader xmlReader = new XmlTextReader(reader);
                // With no resolver the reader does not fetch external DTDs or entities referenced
                // from the file.
                xmlReader.XmlResolver = null;

                try
                {
                    questions = xmlSerializer.Deserialize(xmlReader) as List<Question>;
                    // An empty Question is assigned before the bindings are created so they start
                    // from a non-null object; the first real question replaces it below.
                    ActualQuestion = new Question();
                    textBlock1.SetBinding(TextBlock.TextProperty, new Binding("ActualQuestion.QuestionText") { Source = this });
                    textBlock2.SetBinding(TextBlock.TextProperty, new Binding("ActualQuestion.CorrectAnsware") { Source = this });
                    //odpovedi
                    radioButton1.SetBinding(ContentControl.ContentProperty, new Binding("ActualQuestion.Answares[0]") { Source = this});
                    // Each answer button binds to one index of Answares; for a question with three
                    // answers the [3] path does not resolve, and that button is hidden anyway.
                    radioButton2.SetBinding(ContentControl.ContentProperty, new Binding("ActualQuestion.Answares[1]") { Source = this });
                    radioButton3.SetBinding(ContentControl.ContentProperty, new Binding("ActualQuestion.Answares[2]") { Source = this });
                    radioButton4.SetBinding(ContentControl.ContentProperty, new Binding("ActualQuestion.Answares[3]") { Source = this });

                    // The total count is fixed into the format string at load time, so it does not
                    // follow later changes to questions; the index passes through
                    // IntPlusOneConverter before formatting.
                    tbOtazkaCount.SetBinding(TextBlock.TextProperty, new Binding("AktIndex") { 
                        Source = this, 
                        StringFormat = "Otázka {0} z " + questions.Count.ToString(),
                        Converter = new IntPlusOneConverter()
                    });

                    groupBox1.Visibility = Visibility.Visible;
                    AktIndex = 0;
                    ActualQuestion = questions[AktIndex];
                    if (ActualQuestion.Answares.Count == 4)
                        radioButton4.Visibility = Visibility.Visible;
                    else
                        radioButton4.Visibility = Visibility.Hidden;
                    
                    // Hidden only after a successful load, so the list is read once per run.
                    btn_Load.Visibility = Visibility.Hidden;
                    tblWelcome.Visibility = Visibility.Hidden;

                    //zobraz textove navigacni tlacitka
                    btn_prev.Visibility = Visibility.Visible;
                    btn_next.Visibility = Visibility.Visible;
                    btn_end.Visibility = Visibility.Visible;
                }
                finally
                {
                    // Closed in finally so the file is released even when deserialization throws;
                    // the outer catch then reports the error.
                    xmlReader.Close();
                    reader.Close();
                }
            }
            catch
            {
                MessageBox.Show("Nepodařilo se načíst soubor questions.xml s otázkami. Zkontrolujte zda je umístěn ve stejném adresáři jako tato aplikace.");
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // Copied to a local so a subscriber removed between the null check and the call cannot
            // cause a NullReferenceException.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        /// <summary>
        /// The current selection is saved first because the tally reads only MarkedAnsware. Null or
        /// empty counts as unanswered, an exact match as correct, anything else as wrong: five
        /// questions with three matching, one different and one unmarked give 3 correct, 1
        /// unanswered, 1 wrong.
        /// </summary>
        private void btn_end_Click(object sender, RoutedEventArgs e)
        {
            //pokud je otazka pryni uzivatel oznacil tak si ji uloz
            if (radioButton1.IsChecked == true) ActualQuestion.MarkedAnsware = "a";
            if (radioButton2.IsChecked == true) ActualQuestion.MarkedAnsware = "b";
            if (radioButton3.IsChecked == true) ActualQuestion.MarkedAnsware = "c";
            if (radioButton4.IsChecked == true) ActualQuestion.MarkedAnsware = "d";

            int spravne = 0, spatne=0, nezaznamenano=0;
            foreach (Question q in questions)
            {
                if (string.IsNullOrEmpty(q.MarkedAnsware)) nezaznamenano++;
                else
                {
                    if (q.CorrectAnsware == q.MarkedAnsware) spravne++;
                    else spatne++;
                }

            }

            // The review handler never shows btn_end again, so the result is computed once.
            tbl_Vysledek.Visibility = Visibility.Visible;
            btn_review.Visibility = Visibility.Visible;
            tbOtazkaCount.Visibility = Visibility.Hidden;
            textBlock1.Visibility = Visibility.Hidden;
            btn_prev.Visibility = Visibility.Hidden;
            btn_next.Visibility = Visibility.Hidden;
            btn_end.Visibility = Visibility.Hidden;
            groupBox1.Visibility = Visibility.Hidden;
            tbl_Vysledek.Text = "Výsledek: \n\nSprávných odpovědí: " + spravne 
                + "\nNezodpovězených otázek: " + nezaznamenano 
                + "\nŠpatných odpovědí: " + spatne;
        }

        /// <summary>
        /// Reuses btn_next_Click to show the first question: AktIndex -1 makes its increment land
        /// on 0, and review is set before that call so the first question is coloured too. The
        /// disabled radio buttons keep stored answers from changing, so the save step in
        /// btn_next_Click only rewrites letters already stored.
        /// </summary>
        private void btn_review_Click(object sender, RoutedEventArgs e)
        {
            tbl_Vysledek.Visibility = Visibility.Hidden;
            btn_review.Visibility = Visibility.Hidden;
            tbOtazkaCount.Visibility = Visibility.Visible;
            textBlock1.Visibility = Visibility.Visible;
            btn_prev.Visibility = Visibility.Visible;
            btn_next.Visibility = Visibility.Visible;
            groupBox1.Visibility = Visibility.Visible;
            
            AktIndex = -1;
            radioButton1.IsEnabled = false;
            radioButton2.IsEnabled = false;
            radioButton3.IsEnabled = false;
            radioButton4.IsEnabled = false;

            review = true;
            btn_next_Click(sender, e);
        }
    }
}

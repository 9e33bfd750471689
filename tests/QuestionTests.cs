/*
 * Tests for Question: one reads the shipped questions.xml into a List<Question> with XmlSerializer
 * and checks the first two entries, the other checks that QuestionChange copies each property from
 * another Question and reports each change through PropertyChanged.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Xunit;

namespace MideRia.Tests
{
    public class QuestionTests
    {
        [Fact]
        public void ShippedQuestionsLoadAsBtnLoadReadsThem()
        {
            List<Question> questions;
            using (TextReader reader = new StreamReader("questions.xml"))
            using (XmlTextReader xmlReader = new XmlTextReader(reader))
            {
                // A null resolver keeps the reader from fetching any external DTD or entity the
                // file refers to.
                xmlReader.XmlResolver = null;
                // With as, a root that is not a List<Question> gives null, so the Count check
                // below would throw instead of failing an assertion.
                questions = new XmlSerializer(typeof(List<Question>)).Deserialize(xmlReader) as List<Question>;
            }

            Assert.Equal(5, questions.Count);
            Assert.Equal("Které město je hlavním městem České republiky?", questions[0].QuestionText);
            Assert.Equal(new List<string> { "Brno", "Praha", "Ostrava", "Plzeň" }, questions[0].Answares);
            Assert.Equal("b", questions[0].CorrectAnsware);
            Assert.Null(questions[0].MarkedAnsware);
            Assert.Equal("Kolik je 7 krát 8?", questions[1].QuestionText);
            Assert.Equal(new List<string> { "54", "48", "56" }, questions[1].Answares);
            Assert.Equal("c", questions[1].CorrectAnsware);
        }

        [Fact]
        public void QuestionChangeCopiesEveryPropertyAndSharesAnswares()
        {
            Question source = new Question
            {
                ID = 7,
                QuestionText = "Otázka",
                CorrectAnsware = "c",
                Answares = new List<string> { "x", "y", "z" },
                MarkedAnsware = "a"
            };
            Question target = new Question();
            List<string> raised = new List<string>();
            target.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            target.QuestionChange(source);

            Assert.Equal(7, target.ID);
            Assert.Equal("Otázka", target.QuestionText);
            Assert.Equal("c", target.CorrectAnsware);
            Assert.Equal("a", target.MarkedAnsware);
            // Assert.Same checks reference identity: the target ends up with the source's list
            // itself, so later edits to either show in both.
            Assert.Same(source.Answares, target.Answares);
            // Sorting makes the check independent of event order, and matching exactly five names
            // means each property raised its change once.
            Assert.Equal(new[] { "Answares", "CorrectAnsware", "ID", "MarkedAnsware", "QuestionText" }, raised.OrderBy(n => n));
        }
    }
}

/*
 * Holds one quiz question: its text, an id, the answer labels, the letter of the correct answer
 * and the letter the user marked. Every property setter raises PropertyChanged with its own name,
 * so WPF bindings to these properties refresh on assignment. The public parameterless constructor
 * and public read-write properties let XmlSerializer create instances when the question list is
 * loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace MideRia
{
    public class Question : INotifyPropertyChanged
    {
        public Question()
        { 
        }

        string questionText;
        int id;
        string correctAnsware;
        List<String> answares;
        /// <summary>
        /// Null until the user answers; otherwise a single letter a–d.
        /// </summary>
        string markedAnsware;


        /// <summary>
        /// Copies every value from q onto this instance, raising a change notification for each;
        /// Answares is copied by reference, so both questions then share one list.
        /// </summary>
        public void QuestionChange(Question q)
        {
            QuestionText = q.QuestionText;
            ID = q.ID;
            CorrectAnsware = q.CorrectAnsware;
            Answares = q.Answares;
            MarkedAnsware = q.MarkedAnsware;
        }

        public string QuestionText
        {
            get
            {
                return questionText;
            }
            set
            {
                questionText = value;
                OnPropertyChanged("QuestionText");
            }
        }

        public int ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
                OnPropertyChanged("ID");
            }
        }

        public string CorrectAnsware
        {
            get
            {
                return correctAnsware;
            }
            set
            {
                correctAnsware = value;
                OnPropertyChanged("CorrectAnsware");
            }
        }

        public List<string> Answares
        {
            get
            {
                return answares;
            }
            set
            {
                answares = value;
                OnPropertyChanged("Answares");
            }
        }

        public string MarkedAnsware
        {
            get
            {
                return markedAnsware;
            }
            set
            {
                markedAnsware = value;
                OnPropertyChanged("MarkedAnsware");
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}

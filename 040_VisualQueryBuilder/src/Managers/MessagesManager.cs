/*
 * Shows a modal MessageWindow of a given type with a main text and optional details, and writes
 * each shown message to the log. Every overload stores the window it builds in the shared Message
 * field, replacing the previous one. Some overloads show the window on the caller's thread, while
 * others hand the work to a dispatcher first. The ones that return a value report whether the
 * dialog closed with a true result. The exception overload logs the exception itself at Error
 * level, and the others log the text at Information level.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using VisualQueryBuilder.Controls;
using VisualQueryBuilder.Enums;

namespace VisualQueryBuilder.Managers
{
    /// <summary>
    /// Static manager which provides an interface for
    /// creation the MessageWindow objects
    /// </summary>
    public static class MessagesManager
    {
        /// <summary>
        /// Holds the most recently created window.
        /// </summary>
        public static MessageWindow Message;
        private delegate Boolean ReturnDelegate();

        /// <summary>
        /// Creates the message window.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="text">The text.</param>
        /// <param name="details">The details.</param>
        public static void Create(MessageType type, String text, String details, EventHandler handler)
        {
            Message = new MessageWindow(type);
            Message.MessageTextBlock.Text = text;
            Message.DetailsTextBlock.Text = details;
            // The handler is attached before ShowDialog, which blocks, so it runs when the user
            // closes the dialog; the log entry is written only after that.
            Message.Closed += handler;
            Message.ShowDialog();
            string message = "Message shown: " + type + ". " + text + " Details: " + details;
            LogManager.Write(message, System.Diagnostics.TraceEventType.Information, 1);
        }

        /// <summary>
        /// Creates the message window.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="text">The text.</param>
        public static bool Create(MessageType type, String text, EventHandler handler)
        {
            // Invoke on the calling thread's own dispatcher runs the delegate at once on that
            // thread and hands back its boolean result.
            Boolean DialogResult = (Boolean)Dispatcher.CurrentDispatcher.Invoke(new ReturnDelegate(() =>
            {
                Message = new MessageWindow(type);
                Message.MessageTextBlock.Text = text;
                Message.Closed += handler;
                string message = "Message shown: " + type + ". " + text;
                LogManager.Write(message, System.Diagnostics.TraceEventType.Information, 1);
                // ShowDialog returns a nullable bool, so a null or false result both become false.
                return Message.ShowDialog() == true;
            }));
            return DialogResult;
        }

        /// <summary>
        /// Creates the message window.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="text">The text.</param>
        /// <param name="details">The details.</param>
        public static void Create(MessageType type, String text, String details)
        {
            // Runs the dialog on the application dispatcher so it can be called from any thread;
            // Invoke blocks until the window closes, and logging happens after that.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                Message = new MessageWindow(type);
                Message.MessageTextBlock.Text = text;
                Message.DetailsTextBlock.Text = details;
                Message.ShowDialog();
            }));
            string message = "Message shown: " + type + ". " + text + " Details: " + details;
            LogManager.Write(message, System.Diagnostics.TraceEventType.Information, 1);
        }

        /// <summary>
        /// Creates the message window.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="text">The text.</param>
        public static Boolean Create(MessageType type, String text)
        {
            Message = new MessageWindow(type);
            Message.MessageTextBlock.Text = text;
            string message = "Message shown: " + type + ". " + text;
            LogManager.Write(message, System.Diagnostics.TraceEventType.Information, 1);
            return Message.ShowDialog() == true;
        }

        /// <summary>
        /// Creates the message window.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="text">The text.</param>
        public static Boolean Create(MessageType type, String text, Exception ex)
        {
            Message = new MessageWindow(type);
            Message.MessageTextBlock.Text = text;
            // Only the exception message is shown to the user, while the full exception is logged.
            Message.DetailsTextBlock.Text = ex.Message;
            LogManager.Write(ex, System.Diagnostics.TraceEventType.Error, 0);
            return Message.ShowDialog() == true;
        }
    }
}

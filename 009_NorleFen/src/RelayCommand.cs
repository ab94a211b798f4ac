/*
 * Implements a WPF command that passes execution and the can-execute check to delegates given at
 * construction. Without a check, the command is always enabled. Change notifications are tied to
 * the CommandManager requery event.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;

using DMSLib;

namespace NorleFen
{
	/// <summary>
	/// Command that relays execution to the given delegates.
	/// </summary>
	public class RelayCommand : ICommand
	{
		private readonly Action<object> mExecute;
		private readonly Func<object, bool> mCanExecute;

		public RelayCommand(Action<object> execute):this(execute, null) { }
		public RelayCommand(Action<object> execute, Func<object, bool> canExecute)
		{
			mExecute = execute;
			mCanExecute = canExecute;
		}

		public bool CanExecute(object parameter)
		{
			return mCanExecute == null ? true : mCanExecute(parameter);
		}

		public event EventHandler CanExecuteChanged
		{
			add { CommandManager.RequerySuggested += value; }
			remove { CommandManager.RequerySuggested -= value; }
		}

		public void Execute(object parameter)
		{
			// With a null execute delegate, Execute does nothing.
			if (mExecute != null) mExecute(parameter);
		}
	}
}

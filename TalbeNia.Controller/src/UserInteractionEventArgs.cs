/*
 * Packages a user interaction state and an untyped parameter together as event data for event
 * handlers.
 */
using System;
namespace TalbeNia.Controller
{
	public class UserInteractionEventArgs : System.EventArgs
	{
		public UserInterationState State;
		public object Parameter;
		public UserInteractionEventArgs(UserInterationState state, object parameter)
		{
			State = state;
			Parameter = parameter;
		}
	}
}

/*
 * Exception that keeps an SQLiteError code, exposes it through ErrorCode and appends it in
 * parentheses to the message.
 */
using System;

namespace SQLiteKit
{
	public class SQLiteException :Exception
	{
		public SQLiteException (string message, SQLiteError errorCode) : base(message + "(" + errorCode + ")")
		{
			this.error = errorCode;
		}
		
		
		private SQLiteError error; 
		public SQLiteError ErrorCode {
			get {
				return this.error;
			}
			set {
				error = value;
			}
		}
	}
}

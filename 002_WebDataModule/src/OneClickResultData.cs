/*
 * Models a result envelope made of a success flag, a message and a list of patient records. Most
 * patient fields are typed as object, so any assigned value is kept without a fixed type. Only the
 * birth date, name and patient uid are strings, and resino is a nullable int.
 */
using System;
using System.Collections.Generic;

namespace WebDataModule
{
	public class OneClickPatientData
	{
		public Object SenderType { get; set; }
		public String Birthdate { get; set; }
		public String pntname { get; set; }
		public Object birthdivision { get; set; }
		public String pntuid { get; set; }
		/// <summary>
		/// Nullable, so a missing number stays null instead of becoming 0.
		/// </summary>
		public int? resino { get; set; }
		public Object dayseq { get; set; }
		public Object delyn { get; set; }
		public Object doctoruid { get; set; }
		public Object email { get; set; }
		public Object familyid { get; set; }
		public Object homeaddr { get; set; }
		public Object homeaddr2 { get; set; }
		public Object hometel { get; set; }
		public Object homezipcd { get; set; }
		public Object hpno { get; set; }
		public Object hygienist { get; set; }
		public Object lastvisitdate { get; set; }
		public Object patientrelationid { get; set; }
		public Object personalinfoyn { get; set; }
		public Object pntint { get; set; }
		public Object protectorhp { get; set; }
		public Object protectorsmsyn { get; set; }
		public Object registrationdate { get; set; }
		public Object smsrecvyn { get; set; }
		public Object visitid { get; set; }
		public Object workgraphicid { get; set; }
		public Object workimageid { get; set; }
	}

	public class OneClickPatientDataResult
	{
		public Object Message { get; set; }
		public Boolean Result { get; set; }
		/// <summary>
		/// Not initialized, so this stays null until a value is assigned. Readers must check it
		/// before iterating.
		/// </summary>
		public List<OneClickPatientData> ReturnObject { get; set; }
	}
}

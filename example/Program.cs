/*
 * Deserializes the JSON file named by the first argument into server patient records, converts
 * them with DataConverter, and prints one line per patient: chart ID, name, birthday in
 * ConstData.APPDATEFORMAT, and gender.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DataModule;
using DataModule.Const;
using DataModule.Data;
using Newtonsoft.Json;
using WebDataModule;

namespace Example
{
    /// <summary>
    /// Reads the patient list as the server sends it and prints it as the viewer converts it.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            // args[0] must exist, so running with no arguments throws IndexOutOfRangeException.
            List<WebPatientData> webPatients = JsonConvert.DeserializeObject<List<WebPatientData>>(File.ReadAllText(args[0]));
            List<PatientDataModel> patients = DataConverter.ConvertPatient(webPatients);
            // Only a null result prints the message; an empty list prints nothing.
            if (patients == null)
            {
                Console.WriteLine("There are no patients.");
                return;
            }
            foreach (PatientDataModel patient in patients)
            {
                Console.WriteLine("{0}  {1}  {2}  {3}", patient.ChartID, patient.PatientName,
                    patient.BirthdayData.ToString(ConstData.APPDATEFORMAT), patient.Gender);
            }
        }
    }
}

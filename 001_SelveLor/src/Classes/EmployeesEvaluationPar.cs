/*
 * Maintains the evaluation parameters in employeesevaluationpar, each with a label, description,
 * weight and active flag; only active rows are listed. insert adds a row and reads back its
 * generated id, and Update rewrites every editable column by ParId. Delete does not remove the
 * row: it clears the active flag and goes through Update. InsertEvaluationPars seeds two starting
 * parameters. All database work uses the shared MySQLClass.cmd1 command.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public class EmployeesEvaluationPar
    {
        public int ParId { get; set; }
        public string ParString { get; set; }
        /// <summary>
        /// Multiplied by a detail ParValue and divided by 100 in EmployeesReport.CalculateScore, so
        /// the weights decide each parameter's share of the score.
        /// </summary>
        public double ParWieght { get; set; }
        public char isActive { get; set; }
        public string ParDescription { get; set; }



        /// <summary>
        /// Always stores the row as active. The null first value lets the database assign ParId,
        /// which is then read back into this object.
        /// </summary>
        public bool insert()
        {
            isActive = 'Y';

            try
            {
                MySQLClass.cmd1.CommandText = "INSERT INTO employeesevaluationpar VALUES (null,?ParString,?ParDescription,'" + ParWieght.ToString() + "','" + isActive.ToString() + "');";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?ParString", ParString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?ParDescription", ParDescription ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();




                // @@IDENTITY holds the last id generated on this connection, so this read has to
                // follow the INSERT directly on the same command.
                MySQLClass.cmd1.CommandText = "SELECT ParId FROM employeesevaluationpar WHERE ParId = @@IDENTITY;";
                // ExecuteScalar returns an object, and the cast succeeds only when the column
                // comes back as a 32-bit integer.
                ParId = (int)MySQLClass.cmd1.ExecuteScalar();
                return true;

            }
            catch (MySqlException)
            {

            }
            return false;

        }

        /// <summary>
        /// Overwrites every column, including isActive, so the same method both edits a parameter
        /// and switches it on or off.
        /// </summary>
        public bool Update()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "UPDATE employeesevaluationpar SET ParString = ?ParString,ParDescription = ?ParDescription,ParWieght = " + ParWieght.ToString() + ",isActive= '" + isActive.ToString() + "' WHERE ParId = " + ParId.ToString() + ";";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?ParString", ParString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?ParDescription", ParDescription ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;

            }
            catch (MySqlException)
            {

            }
            return false;
        }
        /// <summary>
        /// Rows with ParId 1 or 2 cannot be deleted and return false. Other rows are hidden by
        /// setting isActive to 'N' and saving. The method returns true once Update has been called,
        /// because Update's own result is not passed on.
        /// </summary>
        public bool Delete()
        {
            try
            {
                if (ParId == 1 || ParId == 2)
                    return false;
                isActive = 'N';
                Update();
                return true;

            }
            catch (Exception)
            {
            }
            return false;
        }
        /// <summary>
        /// Only active parameters are returned, in whatever order the database yields them, since
        /// the query has no ORDER BY.
        /// </summary>
        public static List<EmployeesEvaluationPar> AllEvaluationPars()
        {
            List<EmployeesEvaluationPar> fc = new List<EmployeesEvaluationPar>();


            MySQLClass.cmd1.CommandText = "SELECT * FROM  employeesevaluationpar where isActive='Y' ;";

            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                EmployeesEvaluationPar Res = new EmployeesEvaluationPar();

                Res.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
                Res.ParId = Reader.GetInt32(Reader.GetOrdinal("ParId"));
                Res.ParDescription = Reader["ParDescription"] as string;
                Res.ParString = Reader["ParString"] as string;
                Res.ParWieght = Reader.GetDouble(Reader.GetOrdinal("ParWieght"));

                fc.Add(Res);

            }
            Reader.Close();

            return fc;
        }
        /// <summary>
        /// Seeds two parameters with weight 0 and a blank description. The ParId set on each object
        /// is replaced by the id that insert reads back.
        /// </summary>
        public static void InsertEvaluationPars()
        {
            try
            {
                EmployeesEvaluationPar OpLegalAbsentPar = new EmployeesEvaluationPar();
                OpLegalAbsentPar.ParId = 0;
                OpLegalAbsentPar.ParString = "نسبة التأخير";
                OpLegalAbsentPar.ParWieght = 0;
                OpLegalAbsentPar.ParDescription = " ";
                OpLegalAbsentPar.isActive = 'Y';
                OpLegalAbsentPar.insert();

                EmployeesEvaluationPar OpIllegalAbsentPar = new EmployeesEvaluationPar();
                OpIllegalAbsentPar.ParId = 1;
                OpIllegalAbsentPar.ParString = "نسبةالدوام الإضاقي";
                OpIllegalAbsentPar.ParWieght = 0;
                OpIllegalAbsentPar.ParDescription = " ";
                OpIllegalAbsentPar.isActive = 'Y';
                OpIllegalAbsentPar.insert();
            }
            catch (Exception)
            {

            }

        }


    }
}

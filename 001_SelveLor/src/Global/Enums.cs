/*
 * Parses strings into enum values and lists enum member names, and holds the application's enum
 * types nested in one static partial class. Both TryGetEnumElement overloads parse
 * case-insensitively and then reject any result the enum does not define, so a caller gets either
 * a declared member or its fallback. GetEnumData turns an enum's names into a quoted,
 * comma-separated string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelveLor.Global
{
    public static partial class Enums
    {
        #region TryGetEnumElement

        /// <summary>
        /// Enum.Parse accepts names in any case, numeric strings and comma-separated name lists,
        /// and IsDefined then filters the result. For Bonus, "buy" gives Buy, and "7" parses but is
        /// undefined, so it yields defualtValue. "Sell, Buy" ORs 1 and 2 into 3, which is Both, so
        /// Both is returned. A null item or a non-enum T throws inside the try and also yields
        /// defualtValue.
        /// </summary>
        public static T TryGetEnumElement<T>(string item, T defualtValue)
        {
            try
            {
                var obj = Enum.Parse(typeof(T), item, true);
                return Enum.IsDefined(typeof(T), obj) ? (T)obj : defualtValue;
            }
            catch (Exception)
            {
                return defualtValue;
            }
        }

        public static bool TryGetEnumElement<T>(string item, out T obj)
        {
            // obj is set before parsing, so every false return leaves it at default(T), the zero
            // value. For enums with no zero member, such as OrderBy or ProductionStages, that
            // value is not a declared member.
            obj = default(T);
            try
            {
                object tmp = Enum.Parse(typeof(T), item, true);
                if (!Enum.IsDefined(typeof(T), tmp))
                    return false;
                obj = (T)tmp;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region GetEnumData

        public static string GetEnumData(Type enumType)
        {
            if (!enumType.IsEnum)
                return null;

            string tempData = null;
            // Each name is wrapped in single quotes and followed by a comma, so Bonus builds
            // 'None','Sell','Buy','Both', and the next line drops the final comma. Names that
            // share one value, as in Serial, each appear separately.
            Enum.GetNames(enumType).ToList().ForEach(temp => tempData += "'" + temp + "'," );
            return tempData.Remove(tempData.Length - 1);
        }

        #endregion

        #region Enums

        /// <summary>
        /// Members without explicit values are numbered from zero in declaration order. Inserting
        /// or reordering a member therefore shifts the numeric value of every later member in that
        /// enum.
        /// </summary>
        public enum Bonus
        {
            None,
            Sell,
            Buy,
            Both
        }

        public enum CheckDetailStatus
        {
            In = 0,
            Out = 1,
            InClosed = 2,
            OutClosed = 3
        }

        public enum Color
        {
            None,
            Color
        }

        public enum Comparison
        {
            None,
            Equals,
            NotEquals,
            Between,
            NotBetween,
            Like,
            NotLike,
            GreaterThan,
            GreaterOrEquals,
            LessThan,
            LessOrEquals,
            In,
            NotIn,
        }

        public enum CostType
        {
            Total,
            Quantity,
            Size,
            Manual,
            Money,
        }

        public enum DataType
        {
            System_Int64,
            System_Int32,
            System_String,
            System_DateTime,
            System_double,
            Sum,
        }

        public enum Digits
        {
            None,
            D1,
            D2,
            D3,
            D4,
            D5
        }

        public enum Dimentions
        {
            None,
            OneDim,
            TwoDim,
            ThreeDim,
        }

        public enum IDate
        {
            None,
            Date
        }

        public enum InvoiceStatus
        {
            None,
            Saved,
            Sended,
        }

        public enum ItemType
        {
            a_store,
            a_storeAccess,
            a_storeDate,
            a_storeNote,
            a_storeNoteC1,
            a_storePicture,
            a_storeNotePicture,
            a_storeTax,
            a_storeDiscountPercentage,
            a_storeDiscountNumber,
            a_storeDiscbonusPercentage,
            a_storeTaxbonusPercentage,
            a_storeArea,
            a_storeVol,
            a_Volume,
            a_storeArea_Note,
            a_VegetableMarket,
            a_Yard,
            a_SerialNumber,
            a_SerialNumberDate,
            a_al,
            c_cont,
            b_al,
            a_Gathering,
            a_Shoes,
            a_Shoes_C,
            a_Shoes_S,
            a_Shoes_SC,
            a_ProdAuto,
            a_Gold,
        }

        public enum MoneyDetailString
        {
            نقدي,
            شيكات,
            شيكات_تم_استيرادها,
            شيكات_شخصية_منقولة,
            شيكات_واردة_منقولة,
            راجع,
            مش_راجع,
        }

        public enum MoneyDetailType
        {
            Cash,
            Checks,
            DisCount,
            ChecksP,
            Commission,
            Fratta,
            Visa,
        }

        public enum MoneyType
        {
            MoneyIn,
            MoneyOut,
            MoneyChckI,
            MoneyChckB,
            Income,
            InWithMony,
            ImptMoney,
            OutWthMony,
            Outcome,
            EradInc,
            MasrofOut,
            Invoice_S,
            Invoice_B,
            Invoice_M,
            Invoice_RS,
            Invoice_RB,
            ByHand,
            FileIn,
            FileOut,
            FilesOnly,
            FilesNote,
            Asset,
            Conversion,
            Salary,
            Maint,
            MaintCar,
            EmpSalary,
            ShoesMoney,
            KasiaDain,
            MasroofDof,
            Production,
            Tax,
            Prods24,
            Payment,
        }

        public enum Notes
        {
            None,
            Note1,
            Note2,
            Note3
        }

        /// <summary>
        /// Numbering starts at 1, which makes ASC 2 and DESC 3. default(OrderBy) is 0 and matches
        /// no member.
        /// </summary>
        public enum OrderBy
        {
            None = 1,
            ASC,
            DESC
        }

        public enum PaperLayout
        {
            Portrait,
            Landscape
        }

        /// <summary>
        /// Values are fixed explicitly and are not sequential, so their order of declaration here
        /// does not affect them.
        /// </summary>
        public enum PaperType
        {
            A4 = 9,
            Letter = 1,
            A3 = 8,
            A5 = 11,
            Custom = 13
        }

        public enum PrintingStatus
        {
            None,
            Printed
        }

        public enum ProductionStages
        {
            Stage1 = 1,
            Stage2 = 2,
            Stage3 = 3,
            Stage4 = 4,
            Stage5 = 5
        }

        public enum QueryFilter
        {
            None,
            Text,
            Between,
            Comparison,
            CheckBox,
            Searcher,
            Equal
        }

        public enum ResourcesType
        {
            Car,
            Machine,
            Room,
            Asset,
            CarDay,
        }

        /// <summary>
        /// No and NoSerial are aliases of None, so all three parse to 0 and compare equal. Which of
        /// the three names ToString returns for 0 is not specified.
        /// </summary>
        public enum Serial
        {
            None,
            Serial,
            SerialWQ,
            No = None,
            NoSerial = None,
        }

        public enum Size
        {
            None,
            Size
        }

        public enum SubItem
        {
            None,
            Aluminium,
            Gathering,
            NoSub,
        }

        public enum TextAlign
        {
            Left = 1,
            Center = 2,
            Right = 3,
        }


        public enum AccountPath
        {
            Minor = 1,
            Main = 2,
        }

        /// <summary>
        /// FormFather takes the next value after Main, which is 3.
        /// </summary>
        public enum AccountType
        {
            Minor = 1,
            Main = 2,
            FormFather,
        }

        public enum ButtonAction
        {
            NONE,
            OPEN,
            SAVE,
            SAVE_OPEN,
            EDIT,
            DELETE,
            PRINT,
            NEW_TAB,
            EXIT,
            ItemsList,
            AddQuantity,
            SubtractQuantity,
            PopUPQuantity,
            PopUPPrice,
            OpenDrawer,
        }

        public enum ChequeStatus
        {
            OnOperation,
        }

        /// <summary>
        /// New aliases _ADD at 0, and Modify and Edit alias _EDIT at 1, so the five names share
        /// only two distinct values.
        /// </summary>
        public enum FormType
        {
            _ADD,
            _EDIT,
            New = 0,
            Modify = 1,
            Edit = 1,
        }

        public enum Rent
        {
            None,
            Rent,
        }

        #endregion
    }
}

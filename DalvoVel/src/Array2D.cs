/*
 * Wraps a rectangular double[,] together with its two extents and a fill value, so the grid can
 * grow or shrink in place while keeping the cells that still fit. Setting Dimension1 or Dimension2
 * to a new number rebuilds the storage through Resize2DArray, which copies the overlapping
 * top-left block and fills new cells with DefaultValue. The indexer and GetValue/SetValue check
 * indices against _dim1 and _dim2, so these must stay in step with the array. Text conversion is
 * handed to SSArrayConversion, and the NUnit tests at the end cover resizing, the text round trip
 * and each constructor.
 */
namespace DalvoVel
{
	using System;
	using NUnit.Framework;
	
	[Serializable]
	public class Array2D
	{
		/// <summary>
		/// Cell storage; null until both extents are above zero or an array is assigned.
		/// </summary>
		private double[,] _internalArray;
		/// <summary>
		/// Fill value for cells created by a later resize; changing it leaves existing cells alone.
		/// </summary>
		private double _defaultValue;
		/// <summary>
		/// Extents used by the bounds checks; the Dimension setters and the InternalArray setter
		/// keep them equal to the array's lengths.
		/// </summary>
		private int _dim1;
		private int _dim2;
		
		#region "Constructor"
		/// <summary>
		/// Leaves both extents at 0 and the storage null, so GetValue and SetValue reject any
		/// non-negative index until dimensions are set.
		/// </summary>
		public Array2D()
		{
		}
		public Array2D(int Dim1, int Dim2)
		{
			// Setting Dimension1 alone allocates nothing because _dim2 is still 0; the next
			// assignment triggers the allocation, filled with 0 since no default is set yet. If
			// either argument is 0 the storage stays null.
			this.Dimension1 = Dim1;
			this.Dimension2 = Dim2;
		}
		public Array2D(int Dim1, int Dim2, double TheDefaultValue) : this(Dim1, Dim2)
		{
			// The chained constructor has already filled the array with 0, so each cell is
			// overwritten with the default; storing _defaultValue also makes later resizes use it.
			this._defaultValue = TheDefaultValue;
			for (int i = 0; i < Dim1; i++)
			{
				for (int j = 0; j < Dim2; j++)
				{
					this._internalArray[i, j] = TheDefaultValue;
				}
			}
		}

		/// <summary>
		/// The chained call allocates a zero-filled array of matching size that is then replaced;
		/// afterwards this object and the caller share one array, so writes through either are seen
		/// by both.
		/// </summary>
		public Array2D(double[,] OriginalArray)
			: this(OriginalArray.GetUpperBound(0) + 1, OriginalArray.GetUpperBound(1) + 1)
		{
			this._internalArray = OriginalArray;
		}
		public Array2D(string CSVString)
		{
			double[,] ret = SSArrayConversion.String2DToArray(CSVString);

			// Setting the extents first allocates a throwaway zero-filled array before the parsed
			// one replaces it, leaving _dim1 and _dim2 equal to the parsed lengths.
			this.Dimension1 = ret.GetUpperBound(0) + 1;
			this.Dimension2 = ret.GetUpperBound(1) + 1;
			_internalArray = ret;
		}

		#endregion
		
		#region "Properties"
		public double[,] InternalArray
		{
			get
			{
				return this._internalArray;
			}
			set
			{
				// Replaces the storage and reads the extents from the new array, bypassing the
				// resize path, so no cell is filled with DefaultValue.
				_internalArray = value;
				_dim1 = _internalArray.GetUpperBound(0) + 1;
				_dim2 = _internalArray.GetUpperBound(1) + 1;
			}
		}
		
		public double this[int Dim1, int Dim2]
		{
			get
			{
				return this.GetValue(Dim1, Dim2);
			}
			set
			{
				this.SetValue(Dim1, Dim2, value);
			}
		}
		
		public double DefaultValue
		{
			get
			{
				return this._defaultValue;
			}
			set
			{
				this._defaultValue = value;
			}
		}
		#endregion
		
		#region "Methods"
		/// <summary>
		/// Only upper bounds are checked here; a negative index passes these tests and is rejected
		/// by the array access itself with IndexOutOfRangeException.
		/// </summary>
		public void SetValue(int Dim1, int Dim2, double value)
		{
			if (Dim1 >= this._dim1)
			{
				throw new ArgumentOutOfRangeException("Dim1", Dim1, "Value too big");
			}
			if (Dim2 >= this._dim2)
			{
				throw new ArgumentOutOfRangeException("Dim2", Dim2, "Value too big");
			}
			this._internalArray[Dim1, Dim2] = value;
		}
		
		public double GetValue(int Dim1, int Dim2)
		{
			if (Dim1 >= this._dim1)
			{
				throw new ArgumentOutOfRangeException("Dim1", Dim1, "Value too big");
			}
			if (Dim2 >= this._dim2)
			{
				throw new ArgumentOutOfRangeException("Dim2", Dim2, "Value too big");
			}
			return this._internalArray[Dim1, Dim2];
		}
		
		/// <summary>
		/// Runs after an extent changes; while either extent is 0 nothing is allocated, so the
		/// first allocation waits until both are set.
		/// </summary>
		private void ReSizeArrays()
		{
			if (this._dim1 > 0 & this._dim2 > 0)
			{
				this._internalArray = Resize2DArray(ref this._internalArray, this._dim1, this._dim2, this.DefaultValue);
			}
		}
		
		/// <summary>
		/// Returns a new NewDim1 by NewDim2 array: cells inside both the old and new bounds are
		/// copied, the rest get InitialValue. Example: 3x3 grown to 5x3 with InitialValue 1 keeps
		/// rows 0-2 and gets rows 3-4 of 1s; shrinking to 2x2 keeps only the top-left block.
		/// Callers use the return value.
		/// </summary>
		public static double[,] Resize2DArray(ref double[,] OldArray, int NewDim1, int NewDim2, double InitialValue)
		{
			double OldDim1;
			double OldDim2;
			double[,] NewArray;
			
			OldDim1 = 0;
			OldDim2 = 0;
			NewArray = new double[NewDim1, NewDim2];
			// With no old array every cell is simply InitialValue.
			if (OldArray == null)
			{
				for (int i = 0; i < NewDim1; i++)
				{
					for (int j = 0; j < NewDim2; j++)
					{
						NewArray[i, j] = InitialValue;
					}
				}
				return NewArray;
			}
			OldDim1 = OldArray.GetUpperBound(0) + 1;
			OldDim2 = OldArray.GetUpperBound(1) + 1;
			for (int i = 0; i < NewDim1; i++)
			{
				for (int j = 0; j < NewDim2; j++)
				{
					if (i < OldDim1 & j < OldDim2)
					{
						NewArray[i, j] = OldArray[i, j];
					}
					else
					{
						NewArray[i, j] = InitialValue;
					}
				}
			}
			return NewArray;
		}
		
		public int Dimension1
		{
			get
			{
				return this._dim1;
			}
			set
			{
				// Assigning the current value does nothing, so no reallocation happens and
				// DefaultValue is not applied.
				if (this._dim1 != value)
				{
					this._dim1 = value;
					this.ReSizeArrays();
				}
			}
		}
		public int Dimension2
		{
			get
			{
				return this._dim2;
			}
			set
			{
				if (this._dim2 != value)
				{
					this._dim2 = value;
					ReSizeArrays();
				}
			}
		}
		
		/// <summary>
		/// Mirrors Array.GetUpperBound, giving extent minus one; an instance with no dimensions
		/// reports -1.
		/// </summary>
		public int GetUpperBound(int Dimension)
		{
			if (Dimension == 0)
			{
				return Dimension1 - 1;
			}
			else if (Dimension == 1)
			{
				return Dimension2 - 1;
			}
			throw new IndexOutOfRangeException("Valid values are 0 or 1");
		}

		/// <summary>
		/// TestCSV checks that the Array2D(string) constructor reads this text back into the same
		/// cells.
		/// </summary>
		public override string ToString()
		{
			return SSArrayConversion.Array2DToString(this._internalArray, 0);
		}

		#endregion


		#region "Tests"
		
		[Test]
		public static void TestArrayResize()
		{
			Array2D TestArray = new Array2D(3, 3);
			
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					TestArray[i, j] = i * 10 + j;
				}
			}
			// DefaultValue is set before growing, so the new rows 3 and 4 fill with 1 while the
			// 3x3 block keeps i*10+j.
			TestArray.DefaultValue = 1;
			TestArray.Dimension1 = 5;
			
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					Assert.AreEqual(TestArray[i, j], i * 10 + j);
				}
			}
			
			for (int i = 3; i < 5; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					Assert.AreEqual(TestArray[i, j], 1);
				}
			}
			
			TestArray.DefaultValue = 10;
			// Growing to 5x10 with default 10 fills columns 3-9 of every row with 10; rows 3-4 of
			// columns 0-2 keep their 1s.
			TestArray.Dimension2 = 10;
			
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					Assert.AreEqual(TestArray[i, j], i * 10 + j);
				}
			}
			
			for (int i = 3; i < 5; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					Assert.AreEqual(TestArray[i, j], 1);
				}
			}
			
			for (int i = 0; i < 5; i++)
			{
				for (int j = 3; j < 10; j++)
				{
					Assert.AreEqual(TestArray[i, j], 10);
				}
			}
			
			// Shrinking to 4x10 and then 4x4 drops row 4 and columns 4-9 while surviving cells
			// keep their values.
			TestArray.Dimension1 = 4;
			TestArray.Dimension2 = 4;
			
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					Assert.AreEqual(TestArray[i, j], i * 10 + j);
				}
			}
			
			for (int i = 3; i < 4; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					Assert.AreEqual(TestArray[i, j], 1);
				}
			}
			
			for (int i = 0; i < 4; i++)
			{
				for (int j = 3; j < 4; j++)
				{
					Assert.AreEqual(TestArray[i, j], 10);
				}
			}
		}
		
		[Test]
		public static void TestCSV()
		{
			Array2D TestArray = new Array2D(3, 3);
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					TestArray[i, j] = i * 10 + j;
				}
			}
			string csvString = TestArray.ToString();

			Array2D ReadingArray = new Array2D(csvString);

			Assert.AreEqual(TestArray.Dimension1, ReadingArray.Dimension1);
			Assert.AreEqual(TestArray.Dimension2, ReadingArray.Dimension2);
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					Assert.AreEqual(ReadingArray[i, j], TestArray[i, j]);
				}
			}

		}

		[Test]
		public static void TestReadingFromRealArray()
		{
			double[,] dblArray = new double[3, 3];

            for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					dblArray[i, j] = i * 10 + j;
				}
			}

			Array2D ReadingArray = new Array2D(dblArray);

			Assert.AreEqual(dblArray.GetUpperBound(0), ReadingArray.GetUpperBound(0));
			Assert.AreEqual(dblArray.GetUpperBound(1), ReadingArray.GetUpperBound(1));

            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    Assert.AreEqual(dblArray[i, j], ReadingArray[i, j]);
                }
            }
		}

        [Test]
		public static void TestDefaultValueConstructor()
		{
			Array2D TheArray = new Array2D(3, 3, 10.5);

            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    Assert.AreEqual(TheArray[i, j], 10.5);
                }
            }
		}

		[Test]
		public static void TestSettingInternalArray()
		{
			Array2D TheArray = new Array2D(3, 3);

			double[,] dblArray = new double[5, 5];

			for (int i = 0; i < 5; i++)
			{
				for (int j = 0; j < 5; j++)
				{
					dblArray[i, j] = i * 10 + j;
				}
			}

			// Replacing 3x3 storage with a 5x5 array must update both extents, checked through
			// GetUpperBound.
			TheArray.InternalArray = dblArray;

			Assert.AreEqual(dblArray.GetUpperBound(0), TheArray.GetUpperBound(0));
			Assert.AreEqual(dblArray.GetUpperBound(1), TheArray.GetUpperBound(1));
			for (int i = 0; i < 5; i++)
			{
				for (int j = 0; j < 5; j++)
				{
					Assert.AreEqual(dblArray[i, j], TheArray[i, j]);
				}
			}

		}

		

		#endregion
	}
}

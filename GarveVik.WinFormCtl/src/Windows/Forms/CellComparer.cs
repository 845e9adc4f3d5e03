/*
 * Orders Cell objects for sorting by position: first by the top row of each cell's range, then by
 * its left column, with the sign flipped when Ascending is false. A comparer is bound either to a
 * Sheet plus a SheetZone, which GetDesignatedCellMatrix maps to one of the sheet's header or
 * footer matrices, or to a SimpleSheet whose cellMatrix it takes directly. Setting Sheet or Zone
 * recomputes cellMatrix from the Sheet, so those setters replace a matrix taken from a
 * SimpleSheet. The matrix only gates comparison: when it is null, every pair of non-null cells
 * compares equal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using GarveVik.WinFormCtl.Shared;

namespace GarveVik.WinFormCtl.Windows.Forms
{
    #region CellComparer类
    /// <summary>
    /// 单元格比较器。   
    ///  为了对单元格按行、列进行排序，所需要定义的比较规则对象。
    /// </summary>  
    public class CellComparer : IComparer
    {
        #region 字段
        private Sheet sheet;
        private SimpleSheet simpleSheet;
        private SheetZone zone;
        // 区域单元格网格
        private CellMatrix cellMatrix;
        // 进行升序还是降序排序
        private bool ascending = true;
        #endregion
        #region 构造函数
        	//==============================================================================
		// 函数:        CellComparer
		// 功能描述:    单元格列表的默认构造函数。
		//==============================================================================
		public CellComparer()
		{		
		}

        	//==============================================================================
		// 函数:        CellComparer
		// 功能描述:    单元格列表的构造函数，根据所在的单元格网格区域构造一个比较器对象。
		// 参数:        所在的表对象
        //              所在的区域
        //              是否为升序排序标志
		//==============================================================================
		public CellComparer(Sheet sheet, SheetZone zone, bool ascending)
		{				
            this.sheet = sheet;
            this.zone = zone;
            this.ascending = ascending;
         	// The sheet and zone must be assigned before this call, since GetDesignatedCellMatrix
         	// reads both fields.
         	this.cellMatrix = GetDesignatedCellMatrix();
			}		
		//==============================================================================
		// 函数:        CellComparer
		// 功能描述:    单元格列表的构造函数，根据简单表对象构造一个比较器对象。
		// 参数:        所在的简单表对象                  
        //              是否为升序排序标志
		//==============================================================================
		public CellComparer(SimpleSheet sheet, bool ascending)
		{	
            this.simpleSheet = sheet;
            this.ascending = ascending;
            // Unlike the Sheet constructor, no zone lookup happens here; the simple sheet's matrix
            // is taken as is, and sheet stays null.
            this.cellMatrix=sheet.cellMatrix;            
		}	
        #endregion
		#region 属性
        public Sheet Sheet 
           {
			// Reassigning Sheet re-derives the matrix for the current zone; a null sheet makes
			// cellMatrix null.
			set{sheet=value;
				cellMatrix = GetDesignatedCellMatrix();}
			get{return sheet;}
            }
        public SimpleSheet  SimpleSheet
        {
            // value must not be null, because its cellMatrix is read right away.
            set { simpleSheet = value; cellMatrix = simpleSheet.cellMatrix; }
            get { return simpleSheet; }
        }
        public SheetZone  Zone 
        {       
            set { zone = value;
				cellMatrix = GetDesignatedCellMatrix();}
			get{return zone;}
        }
        public bool  Ascending 
        {
			set{ascending = value;}
			get{return ascending;}
            }	
        #endregion
        #region 私有方法
        /// <summary>
        /// 根据所在的单元格区域获得指定的单元格网格。
        /// </summary>
        /// <returns></returns>
        private CellMatrix GetDesignatedCellMatrix()
        {
            // Without a sheet there is nothing to look up, whatever the zone.
            if (sheet == null)
            {
                return null;
            }
            if (zone == SheetZone.ReportHeader)
            {
                return sheet.reportHeader;
            }
            else if (zone == SheetZone.ReportFooter)
            {
                return sheet.reportFooter;
            }
            else if (zone == SheetZone.PageHeader)
            {
                return sheet.pageHeader;
            }
            else if (zone == SheetZone.PageFooter)
            {
                return sheet.pageFooter;
            }
            // Any zone other than ReportHeader, ReportFooter, PageHeader and PageFooter yields
            // null, which makes Compare return 0 for every non-null pair.
            return null;
        }
        #endregion
        #region 实现IComparer接口
        public int Compare(object x, object y)
        {		int k;
            // k carries the sort direction: each non-equal result below is written for ascending
            // order and multiplied by k, so descending simply negates it.
            if (ascending)
            {
                // 进行升序排序
                k = 1;
            }
            else
            {
                // 进行降序排序
                k = -1;
            }
            // Arguments that are not Cell objects become null here and are then ordered like null
            // entries.
            Cell cellX = x as Cell;
            Cell cellY = y as Cell;
            // 如果两个单元格都为空时，则认为两个单元格相同，在排序中位置可以互换
            if (cellX == null && cellY == null)
            {
                return 0;
            }
            // 当其中一个单元格为空，另一个单元格不为空的时候，则为空的比另一个单元格小
            if ((cellX == null && cellY != null))
            {
                // With k = -1 this returns 1, so in descending order null entries move to the end
                // instead of the front.
                return -1 * k;
            }
            if (cellX != null && cellY == null)
            {
                return k;
            }
            // A comparer made with the default constructor and not yet given a Sheet or
            // SimpleSheet reports all non-null cells as equal.
            if (sheet == null && simpleSheet == null)
            {
                return 0;
            }
            // 根据单元格所在的区域确定要使是哪一个单元格网格进行比较
            if (cellMatrix == null) return 0;
            // 获得单元格具体位置
            int rowIndex1 = cellX.Range.TopRowIndex;
            int colIndex1 = cellX.Range.LeftColumnIndex;
            // Only the top-left corner of each cell's range is used, so a merged cell sorts by its
            // first row and first column.
            int rowIndex2 = cellY.Range.TopRowIndex;
            int colIndex2 = cellY.Range.LeftColumnIndex;
            // 如果X单元格在Y单元格的前面，则X比Y小
            if (rowIndex1 < rowIndex2)
            {
                return -1 * k;
            }
            // 如果Y单元格在X单元格的前面，则Y比X小
            if ((rowIndex1 > rowIndex2))
            {
                return k;
            }
            if ((rowIndex1 == rowIndex2))
            {
                // On the same row the left column decides. For example, in ascending order x at
                // row 2 column 5 and y at row 2 column 3 gives 5 > 3, so k = 1 is returned and x
                // sorts after y; in descending order -1 is returned.
                if (colIndex1 < colIndex2)
                {
                    return -1 * k;
                }
                if (colIndex1 > colIndex2)
                {
                    return k;
                }
                if (colIndex1 == colIndex2)
                {
                    return 0;
                }
            }
            return 0;
        }
        #endregion
    }
    #endregion
}

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace GarveVik.WinFormCtl.Windows.Forms
{
	/// <summary>
	/// CellBorderPanel를 나타냅니다.
	/// </summary>
	public class CellBorderPanel : System.Windows.Forms.UserControl
	{
		#region 상수
		/// <summary>
		/// This is the gap in pixels between the control edge and the drawn cell area.
		/// Initialize_FixedPoints writes the matching total of 20 (two margins) as a literal.
		/// </summary>
		private const int mintMargin					= 10;
		/// <summary>
		/// This is the length in pixels of the tick marks drawn at the corners and at the edge
		/// midpoints.
		/// </summary>
		private const int mintPointLineWith				= 4;
		private const string mstrText					= "文本";
		#endregion

		#region 멤버 변수 - 값 타입
		private System.ComponentModel.Container components;
		private Point pointTopLeft					= new Point();
		private Point pointTopMiddle				= new Point();
		private Point pointTopRight					= new Point();
		private Point pointBottomLeft				= new Point();
		private Point pointBottomMiddle				= new Point();
		private Point pointBottomRight				= new Point();
		private Point pointMiddleLeft				= new Point();
		private Point pointMiddleRight				= new Point();

		private Rectangle mrecClient;
		private Pen penDrawLine;
		private Pen penDefault;
		private bool drawLeftBorder					= false;
		private bool drawTopBorder					= false;
		private bool drawRightBorder				= false;
		private bool drawBottomBorder				= false;
		private bool drawHorizontalLine				= false;
		private bool drawVerticalLine				= false;
		private bool drawTopLeftDiagonalLine		= false;
		private bool drawBottomLeftDiagonalLine		= false;

		private bool leftBorderIndeterminate		= false;
		private bool rightBorderIndeterminate		= false;
		private bool topBorderIndeterminate			= false;
		private bool bottomBorderIsIndeterminate	= false;
		private bool horizontalMiddleLineIndeterminate		= false;
		private bool verticalMiddleLineIndeterminate		= false;
		private bool topLeftDiagonalLineIndeterminate		= false;
		private bool bottomLeftDiagonalLineIndeterminate	= false;

		/// <summary>
		/// Setting this through CellStructure also clears middle line flags that the chosen
		/// structure cannot show.
		/// </summary>
		private CellSelection menuCellStructure;
		#endregion

		#region 멤버 변수 - 참조형
		private DashStyle leftBorderDashStyle;
		private DashStyle topBorderDashStyle;
		private DashStyle rightBorderDashStyle;
		private DashStyle bottomBorderDashStyle;
		private DashStyle horizontalDashStyle;
		private DashStyle verticalDashStyle;
		private DashStyle topLeftDiagonalDashStyle;
		private DashStyle bottomLeftDiagonalDashStyle;
		private float leftBorderLineWidth;
		private float topBorderLineWidth;
		private float rightBorderLineWidth;
		private float bottomBorderLineWidth;
		private float horizontalLineWidth;
		private float verticalLineWidth;
		private float topLeftDiagonalLineWidth;
		private float bottomLeftDiagonalLineWidth;
		private Color leftBorderLineColor;
		private Color topBorderLineColor;
		private Color rightBorderLineColor;
		private Color bottomBorderLineColor;
		private Color horizontalLineColor;
		private Color verticalLineColor;
		private Color topLeftDiagonalLineColor;
		private Color bottomLeftDiagonalLineColor;
		#endregion

		#region 생성자
		public CellBorderPanel()
		{
			// Components are created before Initialize sets the colours, the pens and the paint
			// handler.
			InitializeComponent();
			Initialize();
		}
		#endregion

		#region 소멸자
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#region 사용자근원 속성.
		/// <summary>
		/// 왼쪽 경계의 선의 명부을 설정하거나 검색합니다.
		/// </summary>
		public System.Drawing.Drawing2D.DashStyle LeftBorderDashStyle
		{
			get {return this.leftBorderDashStyle;}
			// The style, width and colour setters do not invalidate. A new value shows at the next
			// repaint, for example after a Draw... or ...Indeterminate property is set.
			set { this.leftBorderDashStyle = value;}
		}
		/// <summary>
		/// 왼쪽 경계가 정확하게 하는가 그리고 않는" 경계선을 그리는 것입니다를 설정하거나 검색합니다.
		/// </summary>
		/// <remarks>해당 속성이 <b><i>true</i></b>으로 설정된 다음에는 경계가 정확하게 하지 않은 것을 전시합니다.</remarks>
		public bool LeftBorderIndeterminate
		{
			get {return leftBorderIndeterminate;}
			set 
			{
				leftBorderIndeterminate = value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// 오른쪽 경계의 선의 명부을 설정하거나 검색합니다.
		/// </summary>
		public System.Drawing.Drawing2D.DashStyle RightBorderDashStyle
		{
			get {return this.rightBorderDashStyle;}
			set { this.rightBorderDashStyle = value;}
		}
		/// <summary>
		/// 윗쪽 경계의 선의 명부을 설정하거나 검색합니다.
		/// </summary>
		public System.Drawing.Drawing2D.DashStyle TopBorderDashStyle
		{
			get {return this.topBorderDashStyle;}
			set { this.topBorderDashStyle = value;}
		}
		/// <summary>
		/// 윗쪽 경계가 정확하게 하는가 그리고 않는" 경계선을 그리는 것입니다를 설정하거나 검색합니다.
		/// </summary>
		/// <remarks>해당 속성이 <b><i>true</i></b>으로 설정된 다음에는 경계가 정확하게 하지 않은 것을 전시합니다.</remarks>
		public bool TopBorderIndeterminate
		{
			get {return topBorderIndeterminate;}
			set 
			{
				topBorderIndeterminate = value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// 낮은 경계의 선의 명부을 설정하거나 검색합니다.
		/// </summary>
		public System.Drawing.Drawing2D.DashStyle BottomBorderDashStyle
		{
			get {return this.bottomBorderDashStyle;}
			set { this.bottomBorderDashStyle = value;}
		}
		/// <summary>
		/// 아래 경계가 정확하게 하는가 그리고 않는" 경계선을 그리는 것입니다를 설정하거나 검색합니다.
		/// </summary>
		/// <remarks>해당 속성이 <b><i>true</i></b>으로 설정된 다음에는 경계가 정확하게 하지 않은 것을 전시합니다.</remarks>
		public bool BottomBorderIndeterminate
		{
			get {return bottomBorderIsIndeterminate;}
			set 
			{
				bottomBorderIsIndeterminate = value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// 가로 중간 선의 색깔을 설정하거나 검색합니다.
		/// </summary>
		public Color HorizontalMiddleLineColor
		{
			get {return this.horizontalLineColor;}
			set { this.horizontalLineColor = value;}
		}
		/// <summary>
		/// 가로 중간 선의 명부을 설정하거나 검색합니다.
		/// </summary>
		public System.Drawing.Drawing2D.DashStyle HorizontalMiddleLineDashStyle
		{
			get {return this.horizontalDashStyle;}
			set { this.horizontalDashStyle = value;}
		}
		/// <summary>
		/// 가로 중간 선이 확실하게 하는가 그리고 않는" 선을 그리는 것입니다를 설정하거나 검색합니다.
		/// </summary>
		/// <remarks>해당 속성이 <b><i>true</i></b>으로 설정된 다음에는 경계가 정확하게 하지 않은 것을 전시합니다.</remarks>
		public bool HorizontalMiddleLineIndeterminate
		{
			get {return horizontalMiddleLineIndeterminate;}
			set 
			{
				horizontalMiddleLineIndeterminate = value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// 가로 중간 선의 너비를 설정하거나 검색합니다.
		/// </summary>
		public float HorizontalMiddleLineWidth
		{
			get {return this.horizontalLineWidth;}
			set { this.horizontalLineWidth = value;}
		}
		/// <summary>
		/// 세로 중간 선의 명부을 설정하거나 검색합니다.
		/// </summary>
		public System.Drawing.Drawing2D.DashStyle VerticalMiddleLineDashStyle
		{
			get {return this.verticalDashStyle;}
			set { this.verticalDashStyle = value;}
		}
		/// <summary>
		/// 세로 중간 선이 확실하게 하는가 그리고 않는" 선을 그리는 것입니다를 설정하거나 검색합니다.
		/// </summary>
		/// <remarks>해당 속성이 <b><i>true</i></b>으로 설정된 다음에는 경계가 정확하게 하지 않은 것을 전시합니다.</remarks>
		public bool VerticalMiddleLineIndeterminate
		{
			get {return verticalMiddleLineIndeterminate;}
			set 
			{
				verticalMiddleLineIndeterminate = value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// 왼쪽 윗쪽의 대각선 그림 선의 명부을 설정하거나 검색합니다.
		/// </summary>
		public System.Drawing.Drawing2D.DashStyle TopLeftDiagonalLineDashStyle
		{
			get {return this.topLeftDiagonalDashStyle;}
			set { this.topLeftDiagonalDashStyle = value;}
		}
		/// <summary>
		/// 왼쪽 윗쪽 대각선 선이 확실하게 하는가 그리고 않는" 선을 그리는 것입니다를 설정하거나 검색합니다.
		/// </summary>
		/// <remarks>해당 속성이 <b><i>true</i></b>으로 설정된 다음에는 경계가 정확하게 하지 않은 것을 전시합니다.</remarks>
		public bool TopLeftDiagonalLineIndeterminate
		{
			get {return this.topLeftDiagonalLineIndeterminate;}
			set 
			{
				this.topLeftDiagonalLineIndeterminate = value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// 왼쪽 아래 대각선 선의 명부을 설정하거나 검색합니다.
		/// </summary>
		public System.Drawing.Drawing2D.DashStyle BottomLeftDiagonalLineDashStyle
		{
			get {return this.bottomLeftDiagonalDashStyle;}
			set { this.bottomLeftDiagonalDashStyle = value;}
		}
		/// <summary>
		/// 왼쪽 낮은 대각선 선이 확실하게 하는가 그리고 않는" 선을 그리는 것입니다를 설정하거나 검색합니다.
		/// </summary>
		/// <remarks>해당 속성이 <b><i>true</i></b>으로 설정된 다음에는 경계가 정확하게 하지 않은 것을 전시합니다.</remarks>
		public bool BottomLeftDiagonalLineIndeterminate
		{
			get {return this.bottomLeftDiagonalLineIndeterminate;}
			set 
			{
				this.bottomLeftDiagonalLineIndeterminate = value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// 왼쪽 경계선의 너비를 설정하거나 검색합니다.
		/// </summary>
		public float LeftBorderWidth
		{
			get {return this.leftBorderLineWidth;}
			set { this.leftBorderLineWidth = value;}
		}
		/// <summary>
		/// 윗쪽 경계선의 너비를 설정하거나 검색합니다.
		/// </summary>
		public float TopBorderWidth
		{
			get {return this.topBorderLineWidth;}
			set { this.topBorderLineWidth = value;}
		}
		/// <summary>
		/// 오른쪽 경계선의 너비를 설정하거나 검색합니다.
		/// </summary>
		public float RightBorderWidth
		{
			get {return this.rightBorderLineWidth;}
			set { this.rightBorderLineWidth = value;}
		}
		public bool RightBorderIndeterminate
		{
			get {return rightBorderIndeterminate;}
			set 
			{
				rightBorderIndeterminate = value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// 아래 경계선의 너비를 설정하거나 검색합니다.
		/// </summary>
		public float BottomBorderWidth
		{
			get {return this.bottomBorderLineWidth;}
			set { this.bottomBorderLineWidth = value;}
		}
		/// <summary>
		/// 세로 중간 선의 너비를 설정하거나 검색합니다.
		/// </summary>
		public float VerticalMiddleLineWidth
		{
			get {return this.verticalLineWidth;}
			set { this.verticalLineWidth = value;}
		}

		/// <summary>
		/// 왼쪽 위쪽 대각선 선의 너비를 설정하거나 검색합니다.
		/// </summary>
		public float TopLeftDiagonalLineWidth
		{
			get {return this.topLeftDiagonalLineWidth;}
			set { this.topLeftDiagonalLineWidth = value;}
		}

		/// <summary>
		/// 왼쪽 아래 대각선 선의 너비를 설정하거나 검색합니다.
		/// </summary>
		public float BottomLeftDiagonalLineWidth
		{
			get {return this.bottomLeftDiagonalLineWidth;}
			set { this.bottomLeftDiagonalLineWidth = value;}
		}
		/// <summary>
		/// 왼쪽 경계선의 색깔을 설정하거나 검색합니다.
		/// </summary>
		public Color LeftBorderColor
		{
			get {return this.leftBorderLineColor;}
			set { this.leftBorderLineColor = value;}
		}
		/// <summary>
		/// 윗쪽 경계선의 색깔을 설정하거나 검색합니다.
		/// </summary>
		public Color TopBorderColor
		{
			get {return this.topBorderLineColor;}
			set { this.topBorderLineColor = value;}
		}
		/// <summary>
		/// 오른쪽 경계선의 색깔을 설정하거나 검색합니다.
		/// </summary>
		public Color RightBorderColor
		{
			get {return this.rightBorderLineColor;}
			set { this.rightBorderLineColor = value;}
		}
		/// <summary>
		/// 아래 경계선의 색깔을 설정하거나 검색합니다.
		/// </summary>
		public Color BottomBorderColor
		{
			get {return this.bottomBorderLineColor;}
			set { this.bottomBorderLineColor = value;}
		}
		/// <summary>
		/// 세로 중간 선의 색깔을 설정하거나 검색합니다.
		/// </summary>
		public Color VerticalMiddleLineColor
		{
			get {return this.verticalLineColor;}
			set { this.verticalLineColor = value;}
		}
		/// <summary>
		/// 왼쪽 위쪽 대각선 선의 색깔을 설정하거나 검색합니다.
		/// </summary>
		public Color TopLeftDiagonalLineColor
		{
			get {return this.topLeftDiagonalLineColor;}
			set { this.topLeftDiagonalLineColor = value;}
		}
		/// <summary>
		/// 왼쪽 아래 대각선 선의 색깔을 설정하거나 검색합니다.
		/// </summary>
		public Color BottomLeftDiagonalLineColor
		{
			get {return this.bottomLeftDiagonalLineColor;}
			set { this.bottomLeftDiagonalLineColor = value;}
		}
		/// <summary>
		/// 셀 형을 설정하거나 검색합니다.(SingleColumnSingleRow, SingleRowMultiColumn, SingleColumnMultiRow, MultiColumnMultiRow)
		/// </summary>
		/// <remarks>
		/// 선택할 수 있는 옵션들:
		/// <b>SingleColumnSingleRow</b> ,<b>SingleRowMultiColumn</b>, <b>SingleColumnMultiRow</b>, <b>MultiColumnMultiRow.</b>
		/// </remarks>
		public CellSelection CellStructure
		{
			// The cell structure decides which midpoint marks are drawn, and whether diagonals are
			// split per quarter cell.
			get {return menuCellStructure;}
			set 
			{
				menuCellStructure = value;
				// Choosing a structure only switches off middle lines that the structure cannot
				// have. It never switches them on. MultiColumnMultiRow leaves both flags as they
				// are. A repaint happens only through the Draw...MiddleLine setters called here.
				switch (menuCellStructure)
				{
					case CellSelection.SingleColumnSingleRow:
						DrawHorizontalMiddleLine = false;
						DrawVerticalMiddleLine = false;
						break;
					case CellSelection.SingleRowMultiColumn:
						DrawHorizontalMiddleLine = false;
						break;
					case CellSelection.SingleColumnMultiRow:
						DrawVerticalMiddleLine = false;
						break;
					default:
						break;
				}
			}
		}
		/// <summary>
		/// 왼쪽 경계선을 그릴가 그리지를 설정하거나 검색합니다.
		/// </summary>
		public bool DrawLeftBorder
		{
			get {return drawLeftBorder;}
			set 
			{
				// The border setters invalidate only when the value really changes. The middle
				// line and diagonal setters below invalidate on every assignment.
				if (drawLeftBorder != value)
				{
					drawLeftBorder = value;
					this.Invalidate();
				}
			}
		}
		/// <summary>
		/// 윗쪽 경계선을 그릴가 그리지를 설정하거나 검색합니다.
		/// </summary>
		public bool DrawTopBorder
		{
			get {return drawTopBorder;}
			set 
			{
				if (drawTopBorder != value)
				{
					drawTopBorder = value;
					this.Invalidate();
				}
			}
		}
		/// <summary>
		/// 오른쪽 경계선을 그릴가 그리지를 설정하거나 검색합니다.
		/// </summary>
		public bool DrawRightBorder
		{
			get {return drawRightBorder;}
			set 
			{
				if (drawRightBorder != value)
				{
					drawRightBorder = value;
					this.Invalidate();
				}
			}
		}
		/// <summary>
		/// 낮은 경계선을 그릴가 그리지를 설정하거나 검색합니다.
		/// </summary>
		public bool DrawBottomBorder
		{
			get {return drawBottomBorder;}
			set 
			{
				if (drawBottomBorder != value)
				{
					drawBottomBorder = value;
					this.Invalidate();
				}
			}
		}
		/// <summary>
		/// 수평 중간 선을 그릴가 그리지를 설정하거나 검색합니다.
		/// </summary>
		public bool DrawHorizontalMiddleLine
		{
			get {return drawHorizontalLine;}
			set 
			{
				drawHorizontalLine = value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// 수직 중간 선을 그릴가 그리지를 설정하거나 검색합니다.
		/// </summary>
		public bool DrawVerticalMiddleLine
		{
			get {return drawVerticalLine;}
			set 
			{
				drawVerticalLine = value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// 왼쪽 윗쪽 대각선을 설정하거나 검색합니다.
		/// </summary>
		public bool DrawTopLeftDiagonalLine
		{
			get {return drawTopLeftDiagonalLine;}
			set 
			{
				drawTopLeftDiagonalLine = value;
				this.Invalidate();
			}
		}
		/// <summary>
		/// 왼쪽 아래 대각선을 설정하거나 검색합니다.
		/// </summary>
		public bool DrawBottomLeftDiagonalLine
		{
			get {return drawBottomLeftDiagonalLine;}
			set 
			{
				drawBottomLeftDiagonalLine = value;
				this.Invalidate();
			}
		}
		#endregion
		#region 이벤트 핸들러
		/// <summary>
		/// 갱신 메서드를 초기화합니다.
		/// </summary>
		private void Initialize()
		{
			this.BackColor = Color.FromKnownColor(KnownColor.Window);
			// The handler is attached once, here in the constructor path. Calling Initialize again
			// would attach it twice and paint every line twice.
			this.Paint += new System.Windows.Forms.PaintEventHandler(Client_Paint);
			// The starting colour does not matter, because DrawCustomLines overwrites the colour,
			// width and dash style before every use.
			penDrawLine = new Pen(Color.White);
			// penDefault is the fixed 1 pixel ControlDark pen for the frame and the corner and
			// midpoint ticks. It is not affected by the user's line settings.
			penDefault = new Pen(Color.FromKnownColor(KnownColor.ControlDark),1.0f);
		}
		/// <summary>
		/// 크기 변화 방법을 다룹니다.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			// The points are rebuilt only here. Until the first resize every point keeps its
			// initial (0, 0) value. They are updated before base.OnResize raises the Resize event,
			// so handlers of that event see the new geometry.
			Initialize_FixedPoints();
			base.OnResize (e);
		}

		/// <summary>
		/// 거 r 모퉁이 점을 초기화 합니다.
		/// </summary>
		private void Initialize_FixedPoints()
		{
			// The drawing area is inset by mintMargin on every side, so the 20 subtracted from
			// each size is two margins. For a 120 x 80 control the area is (10, 10, 100, 60),
			// giving top middle (60, 10), middle left (10, 40) and bottom right (110, 70).
			mrecClient = new Rectangle();
			mrecClient.X = mintMargin;
			mrecClient.Y = mintMargin;
			mrecClient.Width = this.Width - 20;
			mrecClient.Height = this.Height - 20;

			pointTopLeft = new Point(mrecClient.X,mrecClient.Y);
			// Integer division rounds the middle down. With an area width of 101, the middle X is
			// 10 + 50 = 60.
			pointTopMiddle = new Point(mrecClient.X+mrecClient.Width/2,mrecClient.Y);
			pointTopRight = new Point(mrecClient.X+mrecClient.Width,mrecClient.Y);
			pointBottomLeft = new Point(mrecClient.X,mrecClient.Y+mrecClient.Height);
			pointBottomMiddle = new Point(mrecClient.X + mrecClient.Width/2,mrecClient.Y+mrecClient.Height);
			pointBottomRight = new Point(mrecClient.X + mrecClient.Width,mrecClient.Y + mrecClient.Height);
			pointMiddleLeft = new Point(mrecClient.X,mrecClient.Y+mrecClient.Height/2);
			pointMiddleRight = new Point(mrecClient.X+mrecClient.Width,mrecClient.Y+mrecClient.Height/2);
		}
		#endregion

		#region 그림 방법
		/// <summary>
		/// 페인팅 방법을 다룹니다.
		/// </summary>
		private void Client_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Paint order matters: the frame and the corner ticks are drawn first so the user's
			// border and diagonal lines are painted over them.
			DrawControlBorder(e);
			DrawFixedPoints(e);
			DrawCustomLines(e);
		}

		/// <summary>
		/// 컨트롤의 경계를 그립니다.
		/// </summary>
		private void DrawControlBorder(PaintEventArgs e)
		{
			Rectangle recBorder = new Rectangle();
			recBorder.X = 0;
			recBorder.Y = 0;
			// The rectangle is one pixel smaller than the control because DrawRectangle with a 1
			// pixel pen covers Width + 1 by Height + 1 pixels. The full size would push the right
			// and bottom edges outside the control.
			recBorder.Width = this.Width-1;
			recBorder.Height = this.Height-1;
			e.Graphics.DrawRectangle(penDefault,recBorder);
		}

		/// <summary>
		/// 거 r 모퉁이 점을 그립니다.
		/// </summary>
		private void DrawFixedPoints(PaintEventArgs e)
		{
			// 왼쪽 위 포인트 그림.
			e.Graphics.DrawLine(penDefault,pointTopLeft,new Point(pointTopLeft.X-mintPointLineWith,pointTopLeft.Y));
			e.Graphics.DrawLine(penDefault,pointTopLeft,new Point(pointTopLeft.X,pointTopLeft.Y-mintPointLineWith));

			// 오른쪽 위 포인트 그림.
			e.Graphics.DrawLine(penDefault,pointTopRight,new Point(pointTopRight.X+mintPointLineWith,pointTopRight.Y));
			e.Graphics.DrawLine(penDefault,pointTopRight,new Point(pointTopRight.X,pointTopRight.Y-mintPointLineWith));

			// 왼쪽 아래 Point 그림.
			e.Graphics.DrawLine(penDefault,pointBottomLeft,new Point(pointBottomLeft.X-mintPointLineWith,pointBottomLeft.Y));
			e.Graphics.DrawLine(penDefault,pointBottomLeft,new Point(pointBottomLeft.X,pointBottomLeft.Y+mintPointLineWith));

			// 오른쪽 아래 Point 그림.
			e.Graphics.DrawLine(penDefault,pointBottomRight,new Point(pointBottomRight.X+mintPointLineWith,pointBottomRight.Y));
			e.Graphics.DrawLine(penDefault,pointBottomRight,new Point(pointBottomRight.X,pointBottomRight.Y+mintPointLineWith));

			// Midpoint marks appear only on edges that a middle line can reach: top and bottom for
			// several columns, left and right for several rows, and all four when both apply.
			switch (menuCellStructure)
			{
				case CellSelection.SingleColumnSingleRow:
					break;
				case CellSelection.SingleRowMultiColumn:
					// 윗쪽 중간 Point 그림.
					e.Graphics.DrawLine(penDefault,pointTopMiddle,new Point(pointTopMiddle.X,pointTopMiddle.Y-mintPointLineWith));
					// The crossbar is centred on the midpoint and runs mintPointLineWith / 2 = 2
					// pixels to each side, so it is 4 pixels long across the outward tick.
					e.Graphics.DrawLine(penDefault,new Point(pointTopMiddle.X - mintPointLineWith/2,
						pointTopMiddle.Y), new Point(pointTopMiddle.X + mintPointLineWith/2,pointTopMiddle.Y));

					// 낮은 중간 Point 그림.
					e.Graphics.DrawLine(penDefault,pointBottomMiddle,new Point(pointBottomMiddle.X,pointBottomMiddle.Y+mintPointLineWith));
					e.Graphics.DrawLine(penDefault,new Point(pointBottomMiddle.X - mintPointLineWith/2,
						pointBottomMiddle.Y),new Point(pointBottomMiddle.X + mintPointLineWith/2,pointBottomMiddle.Y));
					break;
				case CellSelection.SingleColumnMultiRow:
					// 왼쪽 중간 Point 그림.
					e.Graphics.DrawLine(penDefault,pointMiddleLeft,new Point(pointMiddleLeft.X-mintPointLineWith,pointMiddleLeft.Y));
					e.Graphics.DrawLine(penDefault,new Point(pointMiddleLeft.X,pointMiddleLeft.Y - mintPointLineWith/2), new Point(pointMiddleLeft.X, pointMiddleLeft.Y + mintPointLineWith/2));

					// 오른쪽 중간 Point 그림.
					e.Graphics.DrawLine(penDefault,pointMiddleRight,new Point(pointMiddleRight.X+mintPointLineWith,pointMiddleRight.Y));
					e.Graphics.DrawLine(penDefault,new Point(pointMiddleRight.X,pointMiddleRight.Y - mintPointLineWith/2), new Point(pointMiddleRight.X, pointMiddleRight.Y + mintPointLineWith/2));
					break;
				case CellSelection.MultiColumnMultiRow:
					// 윗쪽 중간 Point 그림.
					e.Graphics.DrawLine(penDefault,pointTopMiddle,new Point(pointTopMiddle.X,pointTopMiddle.Y-mintPointLineWith));
					e.Graphics.DrawLine(penDefault,new Point(pointTopMiddle.X - mintPointLineWith/2, pointTopMiddle.Y), new Point(pointTopMiddle.X + mintPointLineWith/2,pointTopMiddle.Y));

					// 낮은 중간 Point 그림.
					e.Graphics.DrawLine(penDefault,pointBottomMiddle,new Point(pointBottomMiddle.X,pointBottomMiddle.Y+mintPointLineWith));
					e.Graphics.DrawLine(penDefault,new Point(pointBottomMiddle.X - mintPointLineWith/2, pointBottomMiddle.Y),new Point(pointBottomMiddle.X + mintPointLineWith/2,pointBottomMiddle.Y));

					// 왼쪽 중간 Point 그림.
					e.Graphics.DrawLine(penDefault,pointMiddleLeft,new Point(pointMiddleLeft.X-mintPointLineWith,pointMiddleLeft.Y));
					e.Graphics.DrawLine(penDefault,new Point(pointMiddleLeft.X,pointMiddleLeft.Y - mintPointLineWith/2),new Point(pointMiddleLeft.X,pointMiddleLeft.Y + mintPointLineWith/2));

					// 오른쪽 중간 Point 그림.
					e.Graphics.DrawLine(penDefault,pointMiddleRight,new Point(pointMiddleRight.X+mintPointLineWith,pointMiddleRight.Y));
					e.Graphics.DrawLine(penDefault,new Point(pointMiddleRight.X,pointMiddleRight.Y - mintPointLineWith/2),new Point(pointMiddleRight.X,pointMiddleRight.Y + mintPointLineWith/2));
					break;
					
				default:
					break;
			}
		}

		/// <summary>
		/// 사용자 정의 선을 그립니다.
		/// </summary>
		private void DrawCustomLines(PaintEventArgs e)
		{
			#region Option 되는 선을 그립니다.
			// One rectangle is reused for every indeterminate band, and each branch sets all four
			// of its fields before filling. A branch that left one field unset would inherit the
			// previous band's value.
			RectangleF recDrawRegion = new RectangleF();

			if (DrawLeftBorder)
			{
				// An indeterminate border is not drawn with its own style. It is shown as a 3
				// pixel, 50 percent black hatch on a transparent background that starts at the
				// border and runs inward.
				if (LeftBorderIndeterminate)
				{
					recDrawRegion.X = pointTopLeft.X;
					recDrawRegion.Y = pointTopLeft.Y;
					recDrawRegion.Width = 3;
					recDrawRegion.Height = pointBottomLeft.Y - pointTopLeft.Y;
					// Each indeterminate band is filled with a new HatchBrush created for this
					// call.
					e.Graphics.FillRectangle(new HatchBrush(HatchStyle.Percent50,Color.FromKnownColor(KnownColor.Black),Color.FromKnownColor(KnownColor.Transparent)),recDrawRegion);
				}
				else
				{
					// penDrawLine is shared by every line. Each branch therefore sets dash style,
					// colour and width together before drawing, so that no setting carries over
					// from the previous line.
					penDrawLine.DashStyle = leftBorderDashStyle;
					penDrawLine.Color = leftBorderLineColor;
					penDrawLine.Width = leftBorderLineWidth;

					e.Graphics.DrawLine(penDrawLine,pointTopLeft,pointBottomLeft);
				}
			}
			if (DrawTopBorder)
			{
				if (TopBorderIndeterminate)
				{
					recDrawRegion.X = pointTopLeft.X;
					recDrawRegion.Y = pointTopLeft.Y;
					recDrawRegion.Width = pointTopRight.X - pointTopLeft.X;
					recDrawRegion.Height = 3;
					e.Graphics.FillRectangle(new HatchBrush(HatchStyle.Percent50,Color.FromKnownColor(KnownColor.Black),Color.FromKnownColor(KnownColor.Transparent)),recDrawRegion);
				}
				else
				{
					penDrawLine.DashStyle= topBorderDashStyle;
					penDrawLine.Color = topBorderLineColor;
					penDrawLine.Width = topBorderLineWidth;

					e.Graphics.DrawLine(penDrawLine,pointTopLeft,pointTopRight);
				}
			}
			if (DrawRightBorder)
			{
				if (RightBorderIndeterminate)
				{
					// The band starts one pixel left of the right edge, so the 3 pixel hatch
					// covers the edge line and stays mostly inside the area.
					recDrawRegion.X = pointTopRight.X-1;
					recDrawRegion.Y = pointTopRight.Y;
					recDrawRegion.Width = 3;
					recDrawRegion.Height = pointBottomRight.Y - pointTopRight.Y;
					e.Graphics.FillRectangle(new HatchBrush(HatchStyle.Percent50,Color.FromKnownColor(KnownColor.Black),Color.FromKnownColor(KnownColor.Transparent)),recDrawRegion);
				}
				else
				{
					penDrawLine.DashStyle = rightBorderDashStyle;
					penDrawLine.Color = rightBorderLineColor;
					penDrawLine.Width = rightBorderLineWidth;

					e.Graphics.DrawLine(penDrawLine,pointTopRight,pointBottomRight);
				}
			}
			if (DrawBottomBorder)
			{
				if (BottomBorderIndeterminate)
				{
					recDrawRegion.X = pointBottomLeft.X;
					// This starts one pixel above the bottom edge, for the same reason as the
					// right border.
					recDrawRegion.Y = pointBottomLeft.Y-1;
					recDrawRegion.Width = pointBottomRight.X - pointBottomLeft.X;
					recDrawRegion.Height = 3;
					e.Graphics.FillRectangle(new HatchBrush(HatchStyle.Percent50,Color.FromKnownColor(KnownColor.Black),Color.FromKnownColor(KnownColor.Transparent)),recDrawRegion);
				}
				else
				{
					penDrawLine.DashStyle = bottomBorderDashStyle;
					penDrawLine.Color = bottomBorderLineColor;
					penDrawLine.Width = bottomBorderLineWidth;
					e.Graphics.DrawLine(penDrawLine,pointBottomLeft,pointBottomRight);
				}
			}
			if (DrawHorizontalMiddleLine)
			{
				if (HorizontalMiddleLineIndeterminate)
				{
					// A middle line's indeterminate band is 2 pixels high and centred on the line:
					// one pixel above it and one on it.
					recDrawRegion.X = pointMiddleLeft.X ;
					recDrawRegion.Y = pointMiddleLeft.Y - 1 ;
					recDrawRegion.Width = pointMiddleRight.X - pointMiddleLeft.X ;
					recDrawRegion.Height = 2 ;
					e.Graphics.FillRectangle(new HatchBrush(HatchStyle.Percent50,Color.FromKnownColor(KnownColor.Black),Color.FromKnownColor(KnownColor.Transparent)),recDrawRegion);
				}
				else
				{
					penDrawLine.DashStyle = horizontalDashStyle;
					penDrawLine.Color = horizontalLineColor;
					penDrawLine.Width = horizontalLineWidth;

					e.Graphics.DrawLine(penDrawLine,pointMiddleLeft,pointMiddleRight);
				}
			}
			if (DrawVerticalMiddleLine)
			{
				if (VerticalMiddleLineIndeterminate)
				{
					// This is the vertical counterpart: 2 pixels wide, starting one pixel left of
					// the middle.
					recDrawRegion.X = pointTopMiddle.X - 1 ;
					recDrawRegion.Y = pointTopMiddle.Y ;
					recDrawRegion.Width = 2 ;
					recDrawRegion.Height = pointBottomMiddle.Y - pointTopMiddle.Y ;
					e.Graphics.FillRectangle(new HatchBrush(HatchStyle.Percent50,Color.FromKnownColor(KnownColor.Black),Color.FromKnownColor(KnownColor.Transparent)),recDrawRegion);
				}
				else
				{
					penDrawLine.DashStyle = verticalDashStyle;
					penDrawLine.Color = verticalLineColor;
					penDrawLine.Width = verticalLineWidth;
					e.Graphics.DrawLine(penDrawLine,pointTopMiddle,pointBottomMiddle);
				}
			}
			if (DrawTopLeftDiagonalLine)
			{
				// An indeterminate diagonal draws nothing at all. There is no hatched band for
				// diagonals.
				if (!TopLeftDiagonalLineIndeterminate)
				{
					penDrawLine.DashStyle = topLeftDiagonalDashStyle;
					penDrawLine.Color = topLeftDiagonalLineColor;
					penDrawLine.Width = topLeftDiagonalLineWidth;

					e.Graphics.DrawLine(penDrawLine,pointTopLeft,pointBottomRight);
					// With several rows and columns, each quarter cell gets its own diagonal. The
					// two extra lines run parallel to the main top-left to bottom-right diagonal,
					// through the edge midpoints.
					if (menuCellStructure == CellSelection.MultiColumnMultiRow)
					{
						e.Graphics.DrawLine(penDrawLine,pointTopMiddle,pointMiddleRight);
						e.Graphics.DrawLine(penDrawLine,pointMiddleLeft,pointBottomMiddle);
					}
				}
			}
			if (DrawBottomLeftDiagonalLine)
			{
				if (!BottomLeftDiagonalLineIndeterminate)
				{
					penDrawLine.DashStyle = bottomLeftDiagonalDashStyle;
					penDrawLine.Color = bottomLeftDiagonalLineColor ;
					penDrawLine.Width = bottomLeftDiagonalLineWidth ;
					e.Graphics.DrawLine(penDrawLine,pointTopRight,pointBottomLeft) ;
					// These are the quarter cell diagonals for the other direction, parallel to
					// the top-right to bottom-left line.
					if (menuCellStructure == CellSelection.MultiColumnMultiRow)
					{
						e.Graphics.DrawLine(penDrawLine,pointTopMiddle,pointMiddleLeft) ;
						e.Graphics.DrawLine(penDrawLine,pointMiddleRight,pointBottomMiddle) ;
					}
				}
			}
			#endregion
		}
		#endregion
	}
}

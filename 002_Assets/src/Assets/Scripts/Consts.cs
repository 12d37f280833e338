/// <summary>
/// Holds six scene-mode integer constants and two static lookup tables that set_expression_list
/// allocates and fills with fixed values. Both tables are null until that method runs, so it must
/// be called before any code indexes them. A second call replaces both arrays with new ones that
/// hold the same contents. expression_list is indexed [speaker][girl][dialog][color] with sizes 7,
/// 16, 5 and 2, and speaker_list is indexed [speaker][girl][dialog] with the same first three
/// sizes. Any slot the method does not assign reads as 0, and all state is static and shared by
/// every caller.
/// </summary>
public class Consts
{
	/// <summary>
	/// The six scene modes take the values 1 through 6 with no gaps or repeats, and none of them is
	/// 0.
	/// </summary>
	public const int SCENEMODE_TOP = 1;
	public const int SCENEMODE_ITEM_LIST = 2;	//アイテムリスト表示シーン
	public const int SCENEMODE_GIRL_LIST = 3;
	/// <summary>
	/// Each mode name maps to a different integer, so the modes can be told apart by value alone.
	/// The item reset mode sits between the girl list (3) and the daily start (5).
	/// </summary>
	public const int SCENEMODE_RESET_ITEM = 4;
	public const int SCENEMODE_DAILY = 5;		//１日開始シーン
	/// <summary>
	/// SCENEMODE_HYOUKA holds 6, the largest mode value. A new mode added here needs an unused
	/// value, such as 7, to stay distinct from the other six.
	/// </summary>
	public const int SCENEMODE_HYOUKA = 6;		//１日評価シーン

	// 表情別画像番号保持配列
	static public int[][][][] expression_list;

	//インデックスごとの発言者HIT配列
	static public int[][][] speaker_list;

	/// <summary>
	/// The constructor sets nothing. Every member is static, so the constants and tables are
	/// reached through the class name, and an instance adds no state.
	/// </summary>
	public Consts()
	{
	}

	/// <summary>
	/// Builds both tables from scratch and then writes the fixed entries. It takes no input and
	/// returns nothing, and its results are visible only through the two static fields. Running it
	/// again assigns fresh arrays to those fields, so a reference to an old array held elsewhere
	/// keeps pointing at the old object.
	/// </summary>
	static public void set_expression_list()
	{
		// These four sizes fix the valid index ranges of both tables: speaker 0 to 6, girl 0 to
		// 15, dialog 0 to 4 and color 0 to 1. An index outside these ranges throws
		// IndexOutOfRangeException.
		int speaker_num = 7;
		// The data below uses girl indices 1 to 15 only, so girl 0 stays all zero. Adding a girl
		// at index 16 would need this size raised to 17.
		int girl_num = 16;
		// Dialog slot 4 is filled only for speaker 1. Speakers 2 to 6 use slots 1 to 3, so their
		// slot 4 reads as 0, as does slot 0 for every speaker.
		int dialog_num = 5;
		// The last dimension of expression_list has two entries. The first data block writes index
		// 0, and the block marked for the reverse side writes index 1.
		int color_type_num = 2;
		
		// The table is jagged, so each level must be allocated before the level under it. Indexing
		// into a child array before its parent has been allocated would throw
		// NullReferenceException.
		expression_list = new int[speaker_num][][][];
		for( int n_speaker = 0 ; n_speaker < speaker_num ; ++n_speaker )
		{
			expression_list[n_speaker] = new int[girl_num][][];
			for( int n_girl = 0 ; n_girl < girl_num ; ++n_girl )
			{
				// Five dialog slots are created per speaker and girl, although the data below
				// never writes slot 0.
				expression_list[n_speaker][n_girl] = new int[dialog_num][];
				for( int n_dialog = 0 ; n_dialog < dialog_num ; ++n_dialog )
				{
					// The innermost array holds one value per color type for a single speaker,
					// girl and dialog.
					expression_list[n_speaker][n_girl][n_dialog] = new int[color_type_num];
					for( int n_color = 0 ; n_color < color_type_num ; ++n_color )
					{
						// After this loop every leaf holds 0. Entries that the data below never
						// assigns keep this 0, which includes all of speaker 0 and girl 0.
						expression_list[n_speaker][n_girl][n_dialog][n_color] = 0;
					}
				}
			}
		}
		
		// speaker_list uses the same first three sizes as expression_list, so any
		// [speaker][girl][dialog] triple that is valid in one table is also valid in the other.
		speaker_list = new int[speaker_num][][];
		for( int n_speaker = 0 ; n_speaker < speaker_num ; ++n_speaker )
		{
			speaker_list[n_speaker] = new int[girl_num][];
			for( int n_girl = 0 ; n_girl < girl_num ; ++n_girl )
			{
				// Each leaf here is a single int per dialog, with no color dimension.
				speaker_list[n_speaker][n_girl] = new int[dialog_num];
				for( int n_dialog = 0 ; n_dialog < dialog_num ; ++n_dialog )
				{
					// Every value written to speaker_list below is 1, 2 or 3, so a 0 appears only
					// in a slot the data leaves unassigned.
					speaker_list[n_speaker][n_girl][n_dialog] = 0;
				}
			}
		}
		
		/* 以下表情変更用データ */
		
		//発言者
		expression_list[1][1][1][0]    = 1;
		// The color-0 entries are grouped by girl and then by speaker. For girl 1, speaker 1 gets
		// four dialog entries and speakers 2 to 6 get three each. Every assigned value lies from 1
		// to 8, so reading 0 back means the slot was never set.
		expression_list[1][1][2][0]    = 2;
		expression_list[1][1][3][0]    = 2;
		expression_list[1][1][4][0]    = 2;
		
		// Speaker 2 starts the three-dialog layout. Reading expression_list[2][1][4][0] gives 0
		// because slot 4 is never written for this speaker.
		expression_list[2][1][1][0]    = 1;
		expression_list[2][1][2][0]    = 2;
		expression_list[2][1][3][0]    = 2;
		
		expression_list[3][1][1][0]    = 2;
		expression_list[3][1][2][0]    = 1;
		expression_list[3][1][3][0]    = 1;
		
		expression_list[4][1][1][0]    = 2;
		expression_list[4][1][2][0]    = 1;
		expression_list[4][1][3][0]    = 2;
		
		expression_list[5][1][1][0]    = 1;
		expression_list[5][1][2][0]    = 2;
		expression_list[5][1][3][0]    = 2;
		
		expression_list[6][1][1][0]    = 2;
		expression_list[6][1][2][0]    = 2;
		// expression_list[6][1][3][0] is 8, the largest value any slot in the table holds.
		expression_list[6][1][3][0]    = 8;
		
		// Girl 2 repeats girl 1's layout, with four entries for speaker 1 and three for each of
		// speakers 2 to 6. Each assignment writes a single leaf, so changing one value affects
		// only that speaker, girl, dialog and color.
		expression_list[1][2][1][0]    = 1;
		expression_list[1][2][2][0]    = 2;
		expression_list[1][2][3][0]    = 2;
		expression_list[1][2][4][0]    = 1;
		
		expression_list[2][2][1][0]    = 1;
		expression_list[2][2][2][0]    = 2;
		expression_list[2][2][3][0]    = 1;
		
		expression_list[3][2][1][0]    = 2;
		expression_list[3][2][2][0]    = 1;
		expression_list[3][2][3][0]    = 2;
		
		expression_list[4][2][1][0]    = 2;
		expression_list[4][2][2][0]    = 2;
		expression_list[4][2][3][0]    = 2;
		
		expression_list[5][2][1][0]    = 1;
		expression_list[5][2][2][0]    = 2;
		expression_list[5][2][3][0]    = 2;
		
		expression_list[6][2][1][0]    = 1;
		expression_list[6][2][2][0]    = 2;
		expression_list[6][2][3][0]    = 1;


		// From girl 3 onward the values spread more widely, but they stay within 1 to 8. For
		// example, speaker 5 reads 7, 5, 7 for dialogs 1 to 3.
		expression_list[1][3][1][0]    = 2;
		expression_list[1][3][2][0]    = 2;
		expression_list[1][3][3][0]    = 6;
		expression_list[1][3][4][0]    = 5;
		
		expression_list[2][3][1][0]    = 1;
		expression_list[2][3][2][0]    = 3;
		expression_list[2][3][3][0]    = 4;
		
		expression_list[3][3][1][0]    = 7;
		expression_list[3][3][2][0]    = 2;
		expression_list[3][3][3][0]    = 3;
		
		expression_list[4][3][1][0]    = 7;
		expression_list[4][3][2][0]    = 2;
		expression_list[4][3][3][0]    = 4;
		
		expression_list[5][3][1][0]    = 7;
		expression_list[5][3][2][0]    = 5;
		expression_list[5][3][3][0]    = 7;
		
		expression_list[6][3][1][0]    = 7;
		expression_list[6][3][2][0]    = 2;
		expression_list[6][3][3][0]    = 6;
		
		
		// Each girl group is a flat run of assignments with no loop. Adding a dialog slot means
		// adding one line per speaker and keeping the index below dialog_num (5).
		expression_list[1][4][1][0]    = 2;
		expression_list[1][4][2][0]    = 3;
		expression_list[1][4][3][0]    = 8;
		expression_list[1][4][4][0]    = 2;
		
		expression_list[2][4][1][0]    = 3;
		expression_list[2][4][2][0]    = 3;
		expression_list[2][4][3][0]    = 4;
		
		expression_list[3][4][1][0]    = 3;
		expression_list[3][4][2][0]    = 3;
		expression_list[3][4][3][0]    = 3;
		
		expression_list[4][4][1][0]    = 3;
		expression_list[4][4][2][0]    = 3;
		expression_list[4][4][3][0]    = 4;
		
		expression_list[5][4][1][0]    = 3;
		expression_list[5][4][2][0]    = 2;
		expression_list[5][4][3][0]    = 1;
		
		expression_list[6][4][1][0]    = 6;
		expression_list[6][4][2][0]    = 3;
		expression_list[6][4][3][0]    = 2;
		
		
		// For girl 5, speaker 5 reads 2, 8, 8 and speaker 3 reads 6, 8, 6 at color 0.
		expression_list[1][5][1][0]    = 2;
		expression_list[1][5][2][0]    = 6;
		expression_list[1][5][3][0]    = 2;
		expression_list[1][5][4][0]    = 6;
		
		expression_list[2][5][1][0]    = 2;
		expression_list[2][5][2][0]    = 3;
		expression_list[2][5][3][0]    = 2;
		
		expression_list[3][5][1][0]    = 6;
		expression_list[3][5][2][0]    = 8;
		expression_list[3][5][3][0]    = 6;
		
		expression_list[4][5][1][0]    = 2;
		expression_list[4][5][2][0]    = 6;
		expression_list[4][5][3][0]    = 6;
		
		expression_list[5][5][1][0]    = 2;
		expression_list[5][5][2][0]    = 8;
		expression_list[5][5][3][0]    = 8;
		
		expression_list[6][5][1][0]    = 2;
		expression_list[6][5][2][0]    = 2;
		expression_list[6][5][3][0]    = 8;
		
		
		// For girl 6, speaker 1 reads 1, 1, 1, 2 across dialogs 1 to 4, so only its fourth slot
		// differs.
		expression_list[1][6][1][0]    = 1;
		expression_list[1][6][2][0]    = 1;
		expression_list[1][6][3][0]    = 1;
		expression_list[1][6][4][0]    = 2;
	
		expression_list[2][6][1][0]    = 6;
		expression_list[2][6][2][0]    = 2;
		expression_list[2][6][3][0]    = 2;
		
		expression_list[3][6][1][0]    = 8;
		expression_list[3][6][2][0]    = 1;
		expression_list[3][6][3][0]    = 1;

		expression_list[4][6][1][0]    = 2;
		expression_list[4][6][2][0]    = 2;
		expression_list[4][6][3][0]    = 2;
		
		expression_list[5][6][1][0]    = 1;
		expression_list[5][6][2][0]    = 2;
		expression_list[5][6][3][0]    = 2;

		expression_list[6][6][1][0]    = 8;
		expression_list[6][6][2][0]    = 1;
		expression_list[6][6][3][0]    = 2;
		
		
		// For girl 7, speaker 4 holds 2 in all three of its dialog slots.
		expression_list[1][7][1][0]    = 1;
		expression_list[1][7][2][0]    = 2;
		expression_list[1][7][3][0]    = 1;
		expression_list[1][7][4][0]    = 2;

		expression_list[2][7][1][0]    = 1;
		expression_list[2][7][2][0]    = 2;
		expression_list[2][7][3][0]    = 3;
		
		expression_list[3][7][1][0]    = 2;
		expression_list[3][7][2][0]    = 1;
		expression_list[3][7][3][0]    = 2;

		expression_list[4][7][1][0]    = 2;
		expression_list[4][7][2][0]    = 2;
		expression_list[4][7][3][0]    = 2;
		
		expression_list[5][7][1][0]    = 1;
		expression_list[5][7][2][0]    = 2;
		expression_list[5][7][3][0]    = 5;
		
		expression_list[6][7][1][0]    = 1;
		expression_list[6][7][2][0]    = 2;
		expression_list[6][7][3][0]    = 2;


		// For girl 8, speaker 1 reads 7, 4, 6, 8, with four different values across its four
		// slots.
		expression_list[1][8][1][0]    = 7;
		expression_list[1][8][2][0]    = 4;
		expression_list[1][8][3][0]    = 6;
		expression_list[1][8][4][0]    = 8;
		
		expression_list[2][8][1][0]    = 1;
		expression_list[2][8][2][0]    = 2;
		expression_list[2][8][3][0]    = 6;
		
		expression_list[3][8][1][0]    = 7;
		expression_list[3][8][2][0]    = 1;
		expression_list[3][8][3][0]    = 2;
		
		expression_list[4][8][1][0]    = 2;
		expression_list[4][8][2][0]    = 2;
		expression_list[4][8][3][0]    = 3;
		
		expression_list[5][8][1][0]    = 7;
		expression_list[5][8][2][0]    = 8;
		expression_list[5][8][3][0]    = 6;
		
		expression_list[6][8][1][0]    = 7;
		expression_list[6][8][2][0]    = 2;
		expression_list[6][8][3][0]    = 3;
		
		
		// For girl 9, speaker 5 holds 3 in every dialog slot, while speaker 4 reads 3, 2, 7.
		expression_list[1][9][1][0]    = 2;
		expression_list[1][9][2][0]    = 3;
		expression_list[1][9][3][0]    = 3;
		expression_list[1][9][4][0]    = 3;
		
		expression_list[2][9][1][0]    = 6;
		expression_list[2][9][2][0]    = 3;
		expression_list[2][9][3][0]    = 4;
		
		expression_list[3][9][1][0]    = 3;
		expression_list[3][9][2][0]    = 2;
		expression_list[3][9][3][0]    = 3;
		
		expression_list[4][9][1][0]    = 3;
		expression_list[4][9][2][0]    = 2;
		expression_list[4][9][3][0]    = 7;
		
		expression_list[5][9][1][0]    = 3;
		expression_list[5][9][2][0]    = 3;
		expression_list[5][9][3][0]    = 3;
		
		expression_list[6][9][1][0]    = 6;
		expression_list[6][9][2][0]    = 3;
		expression_list[6][9][3][0]    = 2;


		// For girl 10, speaker 3 reads 6, 8, 8, and speaker 5 reads 8, 2, 2.
		expression_list[1][10][1][0]    = 2;
		expression_list[1][10][2][0]    = 6;
		expression_list[1][10][3][0]    = 2;
		expression_list[1][10][4][0]    = 5;
		
		expression_list[2][10][1][0]    = 2;
		expression_list[2][10][2][0]    = 1;
		expression_list[2][10][3][0]    = 2;
		
		expression_list[3][10][1][0]    = 6;
		expression_list[3][10][2][0]    = 8;
		expression_list[3][10][3][0]    = 8;
		
		expression_list[4][10][1][0]    = 2;
		expression_list[4][10][2][0]    = 3;
		expression_list[4][10][3][0]    = 2;
		
		expression_list[5][10][1][0]    = 8;
		expression_list[5][10][2][0]    = 2;
		expression_list[5][10][3][0]    = 2;
		
		expression_list[6][10][1][0]    = 6;
		expression_list[6][10][2][0]    = 2;
		expression_list[6][10][3][0]    = 8;


		// For girl 11, speaker 3 holds 2 in all three slots. Speaker 1's four slots read 1, 2, 2,
		// 1.
		expression_list[1][11][1][0]    = 1;
		expression_list[1][11][2][0]    = 2;
		expression_list[1][11][3][0]    = 2;
		expression_list[1][11][4][0]    = 1;
		
		expression_list[2][11][1][0]    = 1;
		expression_list[2][11][2][0]    = 2;
		expression_list[2][11][3][0]    = 3;
		
		expression_list[3][11][1][0]    = 2;
		expression_list[3][11][2][0]    = 2;
		expression_list[3][11][3][0]    = 2;
		
		expression_list[4][11][1][0]    = 2;
		expression_list[4][11][2][0]    = 2;
		expression_list[4][11][3][0]    = 3;
		
		expression_list[5][11][1][0]    = 1;
		expression_list[5][11][2][0]    = 2;
		expression_list[5][11][3][0]    = 1;
		
		expression_list[6][11][1][0]    = 1;
		expression_list[6][11][2][0]    = 2;
		expression_list[6][11][3][0]    = 2;
		
		
		// For girl 12, speaker 6's middle slot is 8, and its other two slots are 2.
		expression_list[1][12][1][0]    = 1;
		expression_list[1][12][2][0]    = 2;
		expression_list[1][12][3][0]    = 6;
		expression_list[1][12][4][0]    = 2;
		
		expression_list[2][12][1][0]    = 3;
		expression_list[2][12][2][0]    = 2;
		expression_list[2][12][3][0]    = 1;
		
		expression_list[3][12][1][0]    = 2;
		expression_list[3][12][2][0]    = 1;
		expression_list[3][12][3][0]    = 2;
		
		expression_list[4][12][1][0]    = 3;
		expression_list[4][12][2][0]    = 2;
		expression_list[4][12][3][0]    = 2;
		
		expression_list[5][12][1][0]    = 1;
		expression_list[5][12][2][0]    = 2;
		expression_list[5][12][3][0]    = 2;
		
		expression_list[6][12][1][0]    = 2;
		expression_list[6][12][2][0]    = 8;
		expression_list[6][12][3][0]    = 2;
		
		
		// For girl 13, speaker 5 reads 7, 6, 7, and speaker 6 reads 2, 7, 3.
		expression_list[1][13][1][0]    = 7;
		expression_list[1][13][2][0]    = 2;
		expression_list[1][13][3][0]    = 2;
		expression_list[1][13][4][0]    = 2;
		
		expression_list[2][13][1][0]    = 3;
		expression_list[2][13][2][0]    = 8;
		expression_list[2][13][3][0]    = 2;
		
		expression_list[3][13][1][0]    = 2;
		expression_list[3][13][2][0]    = 2;
		expression_list[3][13][3][0]    = 1;
		
		expression_list[4][13][1][0]    = 2;
		expression_list[4][13][2][0]    = 3;
		expression_list[4][13][3][0]    = 2;
		
		expression_list[5][13][1][0]    = 7;
		expression_list[5][13][2][0]    = 6;
		expression_list[5][13][3][0]    = 7;
		
		expression_list[6][13][1][0]    = 2;
		expression_list[6][13][2][0]    = 7;
		expression_list[6][13][3][0]    = 3;
		
		
		// For girl 14, speaker 1's fourth slot is 8, and its first three read 2, 3, 3.
		expression_list[1][14][1][0]    = 2;
		expression_list[1][14][2][0]    = 3;
		expression_list[1][14][3][0]    = 3;
		expression_list[1][14][4][0]    = 8;
		
		expression_list[2][14][1][0]    = 7;
		expression_list[2][14][2][0]    = 1;
		expression_list[2][14][3][0]    = 3;
		
		expression_list[3][14][1][0]    = 3;
		expression_list[3][14][2][0]    = 2;
		expression_list[3][14][3][0]    = 3;
		
		expression_list[4][14][1][0]    = 7;
		expression_list[4][14][2][0]    = 1;
		expression_list[4][14][3][0]    = 3;
		
		expression_list[5][14][1][0]    = 1;
		expression_list[5][14][2][0]    = 2;
		expression_list[5][14][3][0]    = 2;
		
		expression_list[6][14][1][0]    = 1;
		expression_list[6][14][2][0]    = 3;
		expression_list[6][14][3][0]    = 2;
		
		
		// Girl 15 is the last girl index used. Speakers 2 and 3 repeat girl 5's color-0 values
		// exactly (2, 3, 2 and 6, 8, 6), but speaker 4's third slot differs: 6 for girl 5 and 2
		// here.
		expression_list[1][15][1][0]    = 2;
		expression_list[1][15][2][0]    = 6;
		expression_list[1][15][3][0]    = 2;
		expression_list[1][15][4][0]    = 8;
		
		expression_list[2][15][1][0]    = 2;
		expression_list[2][15][2][0]    = 3;
		expression_list[2][15][3][0]    = 2;
		
		expression_list[3][15][1][0]    = 6;
		expression_list[3][15][2][0]    = 8;
		expression_list[3][15][3][0]    = 6;
		
		expression_list[4][15][1][0]    = 2;
		expression_list[4][15][2][0]    = 6;
		expression_list[4][15][3][0]    = 2;
		
		expression_list[5][15][1][0]    = 3;
		expression_list[5][15][2][0]    = 8;
		expression_list[5][15][3][0]    = 8;
		
		// Speakers 5 and 6 hold identical rows for girl 15, 3, 8, 8.
		expression_list[6][15][1][0]    = 3;
		expression_list[6][15][2][0]    = 8;
		expression_list[6][15][3][0]    = 8;
		
		
		
		/* 裏面用 */
		
		expression_list[1][1][1][1]    = 1;
		// This block writes color index 1 for exactly the same speaker, girl and dialog keys as
		// the color-0 block, so each filled pair ends up with two values. Speaker 1 keeps 1, 2, 2,
		// 2 in both colors for girl 1.
		expression_list[1][1][2][1]    = 2;
		expression_list[1][1][3][1]    = 2;
		expression_list[1][1][4][1]    = 2;
		
		// The colors can differ: expression_list[2][1][1] holds 1 at index 0 and 8 at index 1.
		expression_list[2][1][1][1]    = 8;
		expression_list[2][1][2][1]    = 1;
		expression_list[2][1][3][1]    = 1;
		
		expression_list[3][1][1][1]    = 1;
		expression_list[3][1][2][1]    = 2;
		expression_list[3][1][3][1]    = 2;
		
		expression_list[4][1][1][1]    = 2;
		expression_list[4][1][2][1]    = 1;
		expression_list[4][1][3][1]    = 1;
		
		expression_list[5][1][1][1]    = 1;
		expression_list[5][1][2][1]    = 2;
		expression_list[5][1][3][1]    = 2;
		
		expression_list[6][1][1][1]    = 2;
		expression_list[6][1][2][1]    = 2;
		expression_list[6][1][3][1]    = 8;
		
		// For girl 2, speaker 1 reads 1, 7, 7, 1 here against 1, 2, 2, 1 at color 0. Only its
		// middle two slots change between colors.
		expression_list[1][2][1][1]    = 1;
		expression_list[1][2][2][1]    = 7;
		expression_list[1][2][3][1]    = 7;
		expression_list[1][2][4][1]    = 1;
		
		expression_list[2][2][1][1]    = 8;
		expression_list[2][2][2][1]    = 1;
		expression_list[2][2][3][1]    = 1;
		
		expression_list[3][2][1][1]    = 1;
		expression_list[3][2][2][1]    = 1;
		expression_list[3][2][3][1]    = 3;
		
		expression_list[4][2][1][1]    = 2;
		expression_list[4][2][2][1]    = 2;
		expression_list[4][2][3][1]    = 1;
		
		expression_list[5][2][1][1]    = 1;
		expression_list[5][2][2][1]    = 5;
		expression_list[5][2][3][1]    = 7;
		
		expression_list[6][2][1][1]    = 1;
		expression_list[6][2][2][1]    = 3;
		expression_list[6][2][3][1]    = 7;


		// For girl 3, speaker 5 holds 7 in all three slots at color 1, while at color 0 it reads
		// 7, 5, 7.
		expression_list[1][3][1][1]    = 2;
		expression_list[1][3][2][1]    = 2;
		expression_list[1][3][3][1]    = 5;
		expression_list[1][3][4][1]    = 4;
		
		expression_list[2][3][1][1]    = 7;
		expression_list[2][3][2][1]    = 5;
		expression_list[2][3][3][1]    = 3;
		
		expression_list[3][3][1][1]    = 1;
		expression_list[3][3][2][1]    = 3;
		expression_list[3][3][3][1]    = 4;
		
		expression_list[4][3][1][1]    = 7;
		expression_list[4][3][2][1]    = 2;
		expression_list[4][3][3][1]    = 4;
		
		expression_list[5][3][1][1]    = 7;
		expression_list[5][3][2][1]    = 7;
		expression_list[5][3][3][1]    = 7;
		
		expression_list[6][3][1][1]    = 7;
		expression_list[6][3][2][1]    = 1;
		expression_list[6][3][3][1]    = 8;
		
		
		// For girl 4, speaker 4 reads 3, 3, 4 in both colors, so switching color leaves that row
		// unchanged.
		expression_list[1][4][1][1]    = 2;
		expression_list[1][4][2][1]    = 3;
		expression_list[1][4][3][1]    = 3;
		expression_list[1][4][4][1]    = 3;
		
		expression_list[2][4][1][1]    = 3;
		expression_list[2][4][2][1]    = 3;
		expression_list[2][4][3][1]    = 3;
		
		expression_list[3][4][1][1]    = 3;
		expression_list[3][4][2][1]    = 3;
		expression_list[3][4][3][1]    = 4;
		
		expression_list[4][4][1][1]    = 3;
		expression_list[4][4][2][1]    = 3;
		expression_list[4][4][3][1]    = 4;
		
		expression_list[5][4][1][1]    = 2;
		expression_list[5][4][2][1]    = 3;
		expression_list[5][4][3][1]    = 1;
		
		expression_list[6][4][1][1]    = 4;
		expression_list[6][4][2][1]    = 6;
		expression_list[6][4][3][1]    = 2;
		
		
		// For girl 5, speaker 3 holds 3 in every slot at color 1, against 6, 8, 6 at color 0.
		expression_list[1][5][1][1]    = 5;
		expression_list[1][5][2][1]    = 2;
		expression_list[1][5][3][1]    = 5;
		expression_list[1][5][4][1]    = 3;
		
		expression_list[2][5][1][1]    = 5;
		expression_list[2][5][2][1]    = 3;
		expression_list[2][5][3][1]    = 5;
		
		expression_list[3][5][1][1]    = 3;
		expression_list[3][5][2][1]    = 3;
		expression_list[3][5][3][1]    = 3;
		
		expression_list[4][5][1][1]    = 2;
		expression_list[4][5][2][1]    = 3;
		expression_list[4][5][3][1]    = 6;
		
		expression_list[5][5][1][1]    = 8;
		expression_list[5][5][2][1]    = 4;
		expression_list[5][5][3][1]    = 1;
		
		expression_list[6][5][1][1]    = 8;
		expression_list[6][5][2][1]    = 6;
		expression_list[6][5][3][1]    = 6;
		
		
		// For girl 6, speaker 1's fourth slot is 8 at color 1 but 2 at color 0.
		expression_list[1][6][1][1]    = 1;
		expression_list[1][6][2][1]    = 2;
		expression_list[1][6][3][1]    = 2;
		expression_list[1][6][4][1]    = 8;
	
		expression_list[2][6][1][1]    = 8;
		expression_list[2][6][2][1]    = 1;
		expression_list[2][6][3][1]    = 1;
		
		expression_list[3][6][1][1]    = 6;
		expression_list[3][6][2][1]    = 1;
		expression_list[3][6][3][1]    = 2;

		expression_list[4][6][1][1]    = 1;
		expression_list[4][6][2][1]    = 2;
		expression_list[4][6][3][1]    = 1;
		
		expression_list[5][6][1][1]    = 2;
		expression_list[5][6][2][1]    = 1;
		expression_list[5][6][3][1]    = 2;

		expression_list[6][6][1][1]    = 7;
		expression_list[6][6][2][1]    = 2;
		expression_list[6][6][3][1]    = 2;
		
		
		// For girl 7, speaker 6 reads 1, 3, 7 at color 1.
		expression_list[1][7][1][1]    = 1;
		expression_list[1][7][2][1]    = 7;
		expression_list[1][7][3][1]    = 3;
		expression_list[1][7][4][1]    = 3;

		expression_list[2][7][1][1]    = 5;
		expression_list[2][7][2][1]    = 1;
		expression_list[2][7][3][1]    = 7;
		
		expression_list[3][7][1][1]    = 3;
		expression_list[3][7][2][1]    = 1;
		expression_list[3][7][3][1]    = 3;

		expression_list[4][7][1][1]    = 3;
		expression_list[4][7][2][1]    = 3;
		expression_list[4][7][3][1]    = 7;
		
		expression_list[5][7][1][1]    = 1;
		expression_list[5][7][2][1]    = 3;
		expression_list[5][7][3][1]    = 3;
		
		expression_list[6][7][1][1]    = 1;
		expression_list[6][7][2][1]    = 3;
		expression_list[6][7][3][1]    = 7;


		// For girl 8, speaker 1 reads 4, 7, 5, 6, which are the same values as color 0's 7, 4, 6,
		// 8 only in part, so the colors must be edited separately.
		expression_list[1][8][1][1]    = 4;
		expression_list[1][8][2][1]    = 7;
		expression_list[1][8][3][1]    = 5;
		expression_list[1][8][4][1]    = 6;
		
		expression_list[2][8][1][1]    = 7;
		expression_list[2][8][2][1]    = 1;
		expression_list[2][8][3][1]    = 8;
		
		expression_list[3][8][1][1]    = 1;
		expression_list[3][8][2][1]    = 2;
		expression_list[3][8][3][1]    = 8;
		
		expression_list[4][8][1][1]    = 2;
		expression_list[4][8][2][1]    = 2;
		expression_list[4][8][3][1]    = 3;
		
		expression_list[5][8][1][1]    = 7;
		expression_list[5][8][2][1]    = 6;
		expression_list[5][8][3][1]    = 8;
		
		expression_list[6][8][1][1]    = 7;
		expression_list[6][8][2][1]    = 1;
		expression_list[6][8][3][1]    = 8;
		
		
		// For girl 9, speaker 3 holds 4 in all three slots.
		expression_list[1][9][1][1]    = 2;
		expression_list[1][9][2][1]    = 3;
		expression_list[1][9][3][1]    = 4;
		expression_list[1][9][4][1]    = 4;
		
		expression_list[2][9][1][1]    = 8;
		expression_list[2][9][2][1]    = 8;
		expression_list[2][9][3][1]    = 3;
		
		expression_list[3][9][1][1]    = 4;
		expression_list[3][9][2][1]    = 4;
		expression_list[3][9][3][1]    = 4;
		
		expression_list[4][9][1][1]    = 4;
		expression_list[4][9][2][1]    = 2;
		expression_list[4][9][3][1]    = 7;
		
		expression_list[5][9][1][1]    = 2;
		expression_list[5][9][2][1]    = 3;
		expression_list[5][9][3][1]    = 8;
		
		expression_list[6][9][1][1]    = 4;
		expression_list[6][9][2][1]    = 6;
		expression_list[6][9][3][1]    = 2;


		// For girl 10, speaker 4's first slot is 8, and its other slots read 3 and 4.
		expression_list[1][10][1][1]    = 5;
		expression_list[1][10][2][1]    = 2;
		expression_list[1][10][3][1]    = 4;
		expression_list[1][10][4][1]    = 2;
		
		expression_list[2][10][1][1]    = 5;
		expression_list[2][10][2][1]    = 3;
		expression_list[2][10][3][1]    = 5;
		
		expression_list[3][10][1][1]    = 2;
		expression_list[3][10][2][1]    = 4;
		expression_list[3][10][3][1]    = 2;
		
		expression_list[4][10][1][1]    = 8;
		expression_list[4][10][2][1]    = 3;
		expression_list[4][10][3][1]    = 4;
		
		expression_list[5][10][1][1]    = 3;
		expression_list[5][10][2][1]    = 4;
		expression_list[5][10][3][1]    = 4;
		
		expression_list[6][10][1][1]    = 5;
		expression_list[6][10][2][1]    = 3;
		expression_list[6][10][3][1]    = 4;


		// For girl 11, speaker 1 reads 1, 7, 1, 1, so only its second slot differs from 1.
		expression_list[1][11][1][1]    = 1;
		expression_list[1][11][2][1]    = 7;
		expression_list[1][11][3][1]    = 1;
		expression_list[1][11][4][1]    = 1;
		
		expression_list[2][11][1][1]    = 1;
		expression_list[2][11][2][1]    = 3;
		expression_list[2][11][3][1]    = 7;
		
		expression_list[3][11][1][1]    = 1;
		expression_list[3][11][2][1]    = 3;
		expression_list[3][11][3][1]    = 3;
		
		expression_list[4][11][1][1]    = 2;
		expression_list[4][11][2][1]    = 2;
		expression_list[4][11][3][1]    = 3;
		
		expression_list[5][11][1][1]    = 1;
		expression_list[5][11][2][1]    = 1;
		expression_list[5][11][3][1]    = 2;
		
		expression_list[6][11][1][1]    = 7;
		expression_list[6][11][2][1]    = 2;
		expression_list[6][11][3][1]    = 2;
		
		
		// For girl 12, speakers 3 and 4 hold the same row, 3, 1, 1.
		expression_list[1][12][1][1]    = 1;
		expression_list[1][12][2][1]    = 3;
		expression_list[1][12][3][1]    = 7;
		expression_list[1][12][4][1]    = 3;
		
		expression_list[2][12][1][1]    = 5;
		expression_list[2][12][2][1]    = 3;
		expression_list[2][12][3][1]    = 3;
		
		expression_list[3][12][1][1]    = 3;
		expression_list[3][12][2][1]    = 1;
		expression_list[3][12][3][1]    = 1;
		
		expression_list[4][12][1][1]    = 3;
		expression_list[4][12][2][1]    = 1;
		expression_list[4][12][3][1]    = 1;
		
		expression_list[5][12][1][1]    = 1;
		expression_list[5][12][2][1]    = 3;
		expression_list[5][12][3][1]    = 7;
		
		expression_list[6][12][1][1]    = 2;
		expression_list[6][12][2][1]    = 2;
		expression_list[6][12][3][1]    = 7;
		
		
		// For girl 13, speaker 4 reads 1, 3, 1, and speaker 5 reads 5, 8, 7.
		expression_list[1][13][1][1]    = 7;
		expression_list[1][13][2][1]    = 3;
		expression_list[1][13][3][1]    = 8;
		expression_list[1][13][4][1]    = 3;
		
		expression_list[2][13][1][1]    = 5;
		expression_list[2][13][2][1]    = 3;
		expression_list[2][13][3][1]    = 3;
		
		expression_list[3][13][1][1]    = 3;
		expression_list[3][13][2][1]    = 3;
		expression_list[3][13][3][1]    = 7;
		
		expression_list[4][13][1][1]    = 1;
		expression_list[4][13][2][1]    = 3;
		expression_list[4][13][3][1]    = 1;
		
		expression_list[5][13][1][1]    = 5;
		expression_list[5][13][2][1]    = 8;
		expression_list[5][13][3][1]    = 7;
		
		expression_list[6][13][1][1]    = 2;
		expression_list[6][13][2][1]    = 6;
		expression_list[6][13][3][1]    = 8;
		
		
		// For girl 14, speaker 6 holds 3 in every slot.
		expression_list[1][14][1][1]    = 2;
		expression_list[1][14][2][1]    = 3;
		expression_list[1][14][3][1]    = 3;
		expression_list[1][14][4][1]    = 3;
		
		expression_list[2][14][1][1]    = 3;
		expression_list[2][14][2][1]    = 8;
		expression_list[2][14][3][1]    = 8;
		
		expression_list[3][14][1][1]    = 4;
		expression_list[3][14][2][1]    = 4;
		expression_list[3][14][3][1]    = 3;
		
		expression_list[4][14][1][1]    = 7;
		expression_list[4][14][2][1]    = 3;
		expression_list[4][14][3][1]    = 3;
		
		expression_list[5][14][1][1]    = 3;
		expression_list[5][14][2][1]    = 1;
		expression_list[5][14][3][1]    = 2;
		
		expression_list[6][14][1][1]    = 3;
		expression_list[6][14][2][1]    = 3;
		expression_list[6][14][3][1]    = 3;
		
		
		// Girl 15 ends the color-1 block. Speaker 1 reads 5, 2, 5, 3, the same as its color-1 row
		// for girl 5.
		expression_list[1][15][1][1]    = 5;
		expression_list[1][15][2][1]    = 2;
		expression_list[1][15][3][1]    = 5;
		expression_list[1][15][4][1]    = 3;
		
		expression_list[2][15][1][1]    = 5;
		expression_list[2][15][2][1]    = 8;
		expression_list[2][15][3][1]    = 5;
		
		expression_list[3][15][1][1]    = 3;
		expression_list[3][15][2][1]    = 3;
		expression_list[3][15][3][1]    = 3;
		
		expression_list[4][15][1][1]    = 2;
		expression_list[4][15][2][1]    = 5;
		expression_list[4][15][3][1]    = 8;
		
		expression_list[5][15][1][1]    = 8;
		expression_list[5][15][2][1]    = 4;
		expression_list[5][15][3][1]    = 4;
		
		expression_list[6][15][1][1]    = 8;
		expression_list[6][15][2][1]    = 3;
		expression_list[6][15][3][1]    = 4;
		
		
		/* 発言者を全て指定する配列 */
		//配列の添字は左から、キャラ、キャラのインデックス、台詞インデックス

		speaker_list[1][1][1] = 3;
		// speaker_list is filled girl by girl with the same key set as expression_list: four
		// dialog slots for speaker 1 and three for each of speakers 2 to 6, for girls 1 to 15. For
		// girl 1, speaker 1 holds 3 in all four slots.
		speaker_list[1][1][2] = 3;
		speaker_list[1][1][3] = 3;
		speaker_list[1][1][4] = 3;
		
		// For every girl, speaker 2's three slots hold 1 and speaker 3's hold 2. Only speakers 1,
		// 4, 5 and 6 vary from girl to girl.
		speaker_list[2][1][1] = 1;
		speaker_list[2][1][2] = 1;
		speaker_list[2][1][3] = 1;
		
		speaker_list[3][1][1] = 2;
		speaker_list[3][1][2] = 2;
		speaker_list[3][1][3] = 2;
		
		// Speaker 4 reads 3, 3, 1 for girl 1, so its last slot differs from the first two.
		speaker_list[4][1][1] = 3;
		speaker_list[4][1][2] = 3;
		speaker_list[4][1][3] = 1;
		
		speaker_list[5][1][1] = 3;
		speaker_list[5][1][2] = 3;
		speaker_list[5][1][3] = 2;
		
		speaker_list[6][1][1] = 3;
		speaker_list[6][1][2] = 3;
		speaker_list[6][1][3] = 1;
		
		
		// For girl 2, speaker 1 again holds 3 in all four slots, as it does for girl 1.
		speaker_list[1][2][1] = 3;
		speaker_list[1][2][2] = 3;
		speaker_list[1][2][3] = 3;
		speaker_list[1][2][4] = 3;
		
		speaker_list[2][2][1] = 1;
		speaker_list[2][2][2] = 1;
		speaker_list[2][2][3] = 1;
		
		speaker_list[3][2][1] = 2;
		speaker_list[3][2][2] = 2;
		speaker_list[3][2][3] = 2;
		
		speaker_list[4][2][1] = 3;
		speaker_list[4][2][2] = 3;
		speaker_list[4][2][3] = 1;
		
		speaker_list[5][2][1] = 3;
		speaker_list[5][2][2] = 2;
		speaker_list[5][2][3] = 1;
		
		speaker_list[6][2][1] = 3;
		speaker_list[6][2][2] = 2;
		speaker_list[6][2][3] = 1;


		// For girl 3, speaker 1 reads 3, 3, 1, 2. Girls 8 and 12 repeat this exact row.
		speaker_list[1][3][1] = 3;
		speaker_list[1][3][2] = 3;
		speaker_list[1][3][3] = 1;
		speaker_list[1][3][4] = 2;
		
		speaker_list[2][3][1] = 1;
		speaker_list[2][3][2] = 1;
		speaker_list[2][3][3] = 1;
		
		speaker_list[3][3][1] = 2;
		speaker_list[3][3][2] = 2;
		speaker_list[3][3][3] = 2;
		
		speaker_list[4][3][1] = 3;
		speaker_list[4][3][2] = 3;
		speaker_list[4][3][3] = 1;
		
		speaker_list[5][3][1] = 3;
		speaker_list[5][3][2] = 2;
		speaker_list[5][3][3] = 2;
		
		speaker_list[6][3][1] = 3;
		speaker_list[6][3][2] = 2;
		speaker_list[6][3][3] = 1;


		// For girl 4, speaker 1 reads 3, 1, 2, 2, and speaker 4 holds 3 in all three slots.
		speaker_list[1][4][1] = 3;
		speaker_list[1][4][2] = 1;
		speaker_list[1][4][3] = 2;
		speaker_list[1][4][4] = 2;
		
		speaker_list[2][4][1] = 1;
		speaker_list[2][4][2] = 1;
		speaker_list[2][4][3] = 1;
		
		speaker_list[3][4][1] = 2;
		speaker_list[3][4][2] = 2;
		speaker_list[3][4][3] = 2;
		
		speaker_list[4][4][1] = 3;
		speaker_list[4][4][2] = 3;
		speaker_list[4][4][3] = 3;
		
		speaker_list[5][4][1] = 1;
		speaker_list[5][4][2] = 2;
		speaker_list[5][4][3] = 2;
		
		speaker_list[6][4][1] = 1;
		speaker_list[6][4][2] = 2;
		speaker_list[6][4][3] = 2;


		// For girl 5, speaker 1 reads 1, 2, 1, 2. The same row recurs for girls 10 and 15.
		speaker_list[1][5][1] = 1;
		speaker_list[1][5][2] = 2;
		speaker_list[1][5][3] = 1;
		speaker_list[1][5][4] = 2;
		
		speaker_list[2][5][1] = 1;
		speaker_list[2][5][2] = 1;
		speaker_list[2][5][3] = 1;
		
		speaker_list[3][5][1] = 2;
		speaker_list[3][5][2] = 2;
		speaker_list[3][5][3] = 2;
		
		speaker_list[4][5][1] = 3;
		speaker_list[4][5][2] = 1;
		speaker_list[4][5][3] = 1;
		
		speaker_list[5][5][1] = 1;
		speaker_list[5][5][2] = 2;
		speaker_list[5][5][3] = 2;
		
		speaker_list[6][5][1] = 1;
		speaker_list[6][5][2] = 2;
		speaker_list[6][5][3] = 2;


		// For girl 6, speaker 5 reads 2, 1, 3, so speaker_list[5][6][3] is 3.
		speaker_list[1][6][1] = 3;
		speaker_list[1][6][2] = 3;
		speaker_list[1][6][3] = 2;
		speaker_list[1][6][4] = 1;
		
		speaker_list[2][6][1] = 1;
		speaker_list[2][6][2] = 1;
		speaker_list[2][6][3] = 1;
		
		speaker_list[3][6][1] = 2;
		speaker_list[3][6][2] = 2;
		speaker_list[3][6][3] = 2;
		
		speaker_list[4][6][1] = 3;
		speaker_list[4][6][2] = 1;
		speaker_list[4][6][3] = 1;
		
		speaker_list[5][6][1] = 2;
		speaker_list[5][6][2] = 1;
		speaker_list[5][6][3] = 3;

		speaker_list[6][6][1] = 1;
		speaker_list[6][6][2] = 2;
		speaker_list[6][6][3] = 3;


		// For girl 7, speaker 1 reads 3, 1, 2, 2. Girls 4, 9 and 14 share this row.
		speaker_list[1][7][1] = 3;
		speaker_list[1][7][2] = 1;
		speaker_list[1][7][3] = 2;
		speaker_list[1][7][4] = 2;
		
		speaker_list[2][7][1] = 1;
		speaker_list[2][7][2] = 1;
		speaker_list[2][7][3] = 1;
		
		speaker_list[3][7][1] = 2;
		speaker_list[3][7][2] = 2;
		speaker_list[3][7][3] = 2;
		
		speaker_list[4][7][1] = 3;
		speaker_list[4][7][2] = 3;
		speaker_list[4][7][3] = 1;
		
		speaker_list[5][7][1] = 3;
		speaker_list[5][7][2] = 2;
		speaker_list[5][7][3] = 1;
		
		speaker_list[6][7][1] = 3;
		speaker_list[6][7][2] = 2;
		speaker_list[6][7][3] = 1;


		// For girl 8, speaker 4 holds 3 in all slots, and speaker 5 reads 1, 2, 1.
		speaker_list[1][8][1] = 3;
		speaker_list[1][8][2] = 3;
		speaker_list[1][8][3] = 1;
		speaker_list[1][8][4] = 2;
		
		speaker_list[2][8][1] = 1;
		speaker_list[2][8][2] = 1;
		speaker_list[2][8][3] = 1;
		
		speaker_list[3][8][1] = 2;
		speaker_list[3][8][2] = 2;
		speaker_list[3][8][3] = 2;
		
		speaker_list[4][8][1] = 3;
		speaker_list[4][8][2] = 3;
		speaker_list[4][8][3] = 3;
		
		speaker_list[5][8][1] = 1;
		speaker_list[5][8][2] = 2;
		speaker_list[5][8][3] = 1;
		
		speaker_list[6][8][1] = 3;
		speaker_list[6][8][2] = 2;
		speaker_list[6][8][3] = 1;


		// For girl 9, speaker 4 reads 3, 1, 3, and speaker 6 reads 1, 2, 2.
		speaker_list[1][9][1] = 3;
		speaker_list[1][9][2] = 1;
		speaker_list[1][9][3] = 2;
		speaker_list[1][9][4] = 2;
		
		speaker_list[2][9][1] = 1;
		speaker_list[2][9][2] = 1;
		speaker_list[2][9][3] = 1;
		
		speaker_list[3][9][1] = 2;
		speaker_list[3][9][2] = 2;
		speaker_list[3][9][3] = 2;
		
		speaker_list[4][9][1] = 3;
		speaker_list[4][9][2] = 1;
		speaker_list[4][9][3] = 3;
		
		speaker_list[5][9][1] = 1;
		speaker_list[5][9][2] = 2;
		speaker_list[5][9][3] = 1;
		
		speaker_list[6][9][1] = 1;
		speaker_list[6][9][2] = 2;
		speaker_list[6][9][3] = 2;


		// For girl 10, speaker 4 reads 1, 3, 1, and speaker 5 holds 2 in every slot.
		speaker_list[1][10][1] = 1;
		speaker_list[1][10][2] = 2;
		speaker_list[1][10][3] = 1;
		speaker_list[1][10][4] = 2;
		
		speaker_list[2][10][1] = 1;
		speaker_list[2][10][2] = 1;
		speaker_list[2][10][3] = 1;
		
		speaker_list[3][10][1] = 2;
		speaker_list[3][10][2] = 2;
		speaker_list[3][10][3] = 2;
		
		speaker_list[4][10][1] = 1;
		speaker_list[4][10][2] = 3;
		speaker_list[4][10][3] = 1;
		
		speaker_list[5][10][1] = 2;
		speaker_list[5][10][2] = 2;
		speaker_list[5][10][3] = 2;
		
		speaker_list[6][10][1] = 1;
		speaker_list[6][10][2] = 2;
		speaker_list[6][10][3] = 2;


		// For girl 11, speaker 1 reads 3, 1, 3, 2, and speaker 6 reads 1, 3, 3.
		speaker_list[1][11][1] = 3;
		speaker_list[1][11][2] = 1;
		speaker_list[1][11][3] = 3;
		speaker_list[1][11][4] = 2;
		
		speaker_list[2][11][1] = 1;
		speaker_list[2][11][2] = 1;
		speaker_list[2][11][3] = 1;
		
		speaker_list[3][11][1] = 2;
		speaker_list[3][11][2] = 2;
		speaker_list[3][11][3] = 2;
		
		speaker_list[4][11][1] = 3;
		speaker_list[4][11][2] = 3;
		speaker_list[4][11][3] = 3;
		
		speaker_list[5][11][1] = 3;
		speaker_list[5][11][2] = 2;
		speaker_list[5][11][3] = 2;
		
		speaker_list[6][11][1] = 1;
		speaker_list[6][11][2] = 3;
		speaker_list[6][11][3] = 3;


		// For girl 12, speakers 5 and 6 share the row 3, 2, 1, and speaker 4 holds 3 throughout.
		speaker_list[1][12][1] = 3;
		speaker_list[1][12][2] = 3;
		speaker_list[1][12][3] = 1;
		speaker_list[1][12][4] = 2;
		
		speaker_list[2][12][1] = 1;
		speaker_list[2][12][2] = 1;
		speaker_list[2][12][3] = 1;
		
		speaker_list[3][12][1] = 2;
		speaker_list[3][12][2] = 2;
		speaker_list[3][12][3] = 2;
		
		speaker_list[4][12][1] = 3;
		speaker_list[4][12][2] = 3;
		speaker_list[4][12][3] = 3;
		
		speaker_list[5][12][1] = 3;
		speaker_list[5][12][2] = 2;
		speaker_list[5][12][3] = 1;
		
		speaker_list[6][12][1] = 3;
		speaker_list[6][12][2] = 2;
		speaker_list[6][12][3] = 1;


		// For girl 13, speaker 1 reads 3, 1, 1, 2, and speaker 5 reads 2, 1, 2.
		speaker_list[1][13][1] = 3;
		speaker_list[1][13][2] = 1;
		speaker_list[1][13][3] = 1;
		speaker_list[1][13][4] = 2;
		
		speaker_list[2][13][1] = 1;
		speaker_list[2][13][2] = 1;
		speaker_list[2][13][3] = 1;
		
		speaker_list[3][13][1] = 2;
		speaker_list[3][13][2] = 2;
		speaker_list[3][13][3] = 2;
		
		speaker_list[4][13][1] = 3;
		speaker_list[4][13][2] = 3;
		speaker_list[4][13][3] = 3;
		
		speaker_list[5][13][1] = 2;
		speaker_list[5][13][2] = 1;
		speaker_list[5][13][3] = 2;
		
		speaker_list[6][13][1] = 3;
		speaker_list[6][13][2] = 2;
		speaker_list[6][13][3] = 1;


		// For girl 14, speaker 4 reads 2, 1, 1, which is the only girl where its first slot is 2.
		speaker_list[1][14][1] = 3;
		speaker_list[1][14][2] = 1;
		speaker_list[1][14][3] = 2;
		speaker_list[1][14][4] = 2;
		
		speaker_list[2][14][1] = 1;
		speaker_list[2][14][2] = 1;
		speaker_list[2][14][3] = 1;
		
		speaker_list[3][14][1] = 2;
		speaker_list[3][14][2] = 2;
		speaker_list[3][14][3] = 2;
		
		speaker_list[4][14][1] = 2;
		speaker_list[4][14][2] = 1;
		speaker_list[4][14][3] = 1;
		
		speaker_list[5][14][1] = 1;
		speaker_list[5][14][2] = 2;
		speaker_list[5][14][3] = 2;
		
		speaker_list[6][14][1] = 1;
		speaker_list[6][14][2] = 2;
		speaker_list[6][14][3] = 2;


		// Girl 15 is the last group. Once these lines run, every key from speaker 1 to 6, girl 1
		// to 15 and dialog 1 to 3 (plus dialog 4 for speaker 1) holds a value from 1 to 3.
		speaker_list[1][15][1] = 1;
		speaker_list[1][15][2] = 2;
		speaker_list[1][15][3] = 1;
		speaker_list[1][15][4] = 2;
		
		speaker_list[2][15][1] = 1;
		speaker_list[2][15][2] = 1;
		speaker_list[2][15][3] = 1;
		
		speaker_list[3][15][1] = 2;
		speaker_list[3][15][2] = 2;
		speaker_list[3][15][3] = 2;
		
		speaker_list[4][15][1] = 3;
		speaker_list[4][15][2] = 1;
		speaker_list[4][15][3] = 1;
		
		speaker_list[5][15][1] = 1;
		speaker_list[5][15][2] = 2;
		speaker_list[5][15][3] = 2;
		
		// This is the last assignment, so both tables are complete as soon as the method returns,
		// and callers can read them from then on.
		speaker_list[6][15][1] = 1;
		speaker_list[6][15][2] = 2;
		speaker_list[6][15][3] = 2;
	}
}

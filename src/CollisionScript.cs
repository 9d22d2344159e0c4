/*
 * Shows a heading and a descriptive paragraph for a map area when something enters that area's
 * trigger. The area is picked by the name of the GameObject this script sits on, and that name is
 * checked against a fixed list of twenty-one area names. On a match, the heading and paragraph are
 * written into the labelText and contentText of the GuiScript in target. The same script can go on
 * every area trigger, and each object's name picks its own text. Leaving an area clears nothing,
 * so the last matched area's text stays until another match replaces it.
 */
using System;
using UnityEngine;

[Serializable]
public class CollisionScript : MonoBehaviour
{
	/// <summary>
	/// Must be set in the Inspector on every area object. Any matching name reads through this
	/// reference, so a null here throws inside the trigger callback.
	/// </summary>
	public GuiScript target;

	/// <summary>
	/// Unity calls this only if this object's collider is marked as a trigger and one of the two
	/// objects has a Rigidbody. The entering collider is ignored, so any collider, not just the
	/// player's, can switch the text. Re-entering the same area simply writes the same text again.
	/// </summary>
	public virtual void OnTriggerEnter(Collider theCollider)
	{
		// Passes this object's own name, not theCollider's. The text therefore depends on where
		// the trigger is, not on who walked in.
		updateAreaInfo(name);
	}

	/// <summary>
	/// Tests area against each known name in turn, using case-sensitive ordinal string equality;
	/// the first match sets both fields and the chain stops. An unknown name, an empty string or
	/// null matches nothing and leaves both fields as they were. Example: a trigger object named
	/// "Market Square" fails the first ten tests, matches the eleventh and sets labelText to that
	/// same string.
	/// </summary>
	public virtual void updateAreaInfo(string area)
	{
		// In every branch the heading written is exactly the string that matched. A renamed
		// trigger object therefore shows no new text at all rather than a wrong heading.
		if (area== "Starley Cross Junior School") {
			target.labelText = "Starley Cross Junior School";
			// contentText is replaced outright, not appended to, so entering a second area fully
			// overwrites the first area's paragraph.
			target.contentText = "Starley Cross Junior School: A community school for mixed gender students aged from 7 to 11 years. The school was built in the late 1950s and extended in the 1990s to increase capacity to 195 students. Low attainment among the school’s intake is above average according to Ofsted league table scores. Thirty per cent of students are from deprived backgrounds (parents on some sort of state benefits and eligible to receive free school meals), with fifteen per cent having English as their second language. The school’s primary catchment area is the Manor Estate and neighbouring areas in Starley Cross, as well as other deprived neighbourhoods in the vicinity.";
		} else  {
                // Each further area adds one more nested level. A new area needs its own name test
                // plus both assignments, because setting only one of them would leave the other
                // showing the previous area's text.
                if (area== "Colombo Close") {
					target.labelText = "Colombo Close";
					target.contentText = "A small cul-de-sac development of two, three and four bedroom two-storey detached houses, Colombo Close was built in the early 1980s by a local developer on formerly open land. Some of the houses are owner-occupied and others bought as investments and let to private tenants.";
				} else  {
                    if (area== "Starley Metal Products") {
						target.labelText = "Starley Metal Products";
						target.contentText = "Part of the former Starley Cross industrial estate, which largely became redundant in the late 1970s and gradually re-developed for housing in the early 1980s, this factory operated by Starley Cross Metal Products is the sole surviving remnant of Starley Cross’s industrial heritage supplying small machine parts for the motor industry. Global competition in the car industry has put the factory under financial pressure and output has decreased since the Millenium with a subsequent negative impact on the labour force, much of which is drawn from the locality.";
					} else  {
                        if (area== "Poole Drive") {
							target.labelText = "Poole Drive";
							target.contentText = "Poole Drive is a small estate of two-storey two and three bedroom detached and semi-detached town houses built in 2002/3. The development occupies what was originally industrial land to the south of Starley Cross and comprises an inward facing layout with backs orientated towards Haycock Road to the north, the factory site to the east, and derelict open land to the south.";
						} else  {
                            // The slashes are part of the expected name, so the GameObject must
                            // carry the whole combined street string. An object named after only
                            // one of these streets will not match.
                            if (area== "Haycock Road/Church Street/Hiley Street") {
								target.labelText = "Haycock Road/Church Street/Hiley Street";
								target.contentText = "Two-bedroom terraced houses built in the late 1970s these houses are ideal starter homes for first time buyers and young families.";
							} else  {
                                if (area== "The Fox and Hounds Public House") {
									target.labelText = "The Fox and Hounds Public House";
									target.contentText = "A modern pub built in 1995 the Fox and Hounds is brewery controlled serving reasonably priced bar meals and an evening a la carte menu for the more discerning customer. As such, it attracts local custom from the affluent parts of the neighbourhood as well as forming a popular venue for the wider conurbation.";
								} else  {
                                    if (area== "Church Street/School Road") {
										target.labelText = "Church Street/School Road";
										target.contentText = "1950s semi-detached two-storey housing that has proved popular with young couples with children looking for larger, reasonably priced properties in close proximity to the local school.";
									} else  {
                                        // The apostrophe in this key is a typographic one, not a
                                        // plain keyboard quote. An object named with a keyboard
                                        // apostrophe will not match, and the file must be saved in
                                        // an encoding that keeps this character intact, or the
                                        // comparison silently fails.
                                        if (area== "St Mungo’s Church") {
											target.labelText = "St Mungo’s Church";
											target.contentText = "Reputedly built on the site of an original Norman church, St Mungo’s is a late nineteenth century Anglican church that, despite the efforts of the current young vicar in providing a hub for the neighbourhood through a variety of social activities, has seen an increasingly marginalised role in the local community over the past couple of decades as the neighbourhood demographic has become more socially diverse.";
										} else  {
                                            if (area== "Hall Street") {
												target.labelText = "Hall Street";
												target.contentText = "Warden controlled elderly person bungalows, which enjoy an attractive outlook towards the church and convenient location relative to the neighbourhood centre, but their proximity to the shopping area has created tensions between the residents and young people who gather in the shopping area.";
											} else  {
                                                // Since all twenty-one names are distinct, the order
                                                // of the tests gives no priority. Moving a branch
                                                // changes only how many comparisons run before a
                                                // match, at most twenty-one per trigger entry.
                                                if (area== "Shopping Centre") {
													target.labelText = "Shopping Centre";
													target.contentText = "Built in the 1960s to service the Manor Estate, the shopping centre contains a range of shops including, for example, a convenience food store, newsagent and tobacconist, hairdresser, betting shop, Indian restaurant, and some fast food outlets including fish and chip shop, Chinese takeaway and burger bar. The centre has over time become run down and prone to vandalism and petty crime. It is also a gathering place for young people from the Manor Estate.";
												} else  {
                                                    if (area== "Market Square") {
														target.labelText = "Market Square";
														target.contentText = "Formerly a market place and thriving centre of Starley Cross before it got absorbed into the wider conurbation, Market Square is now used for car parking and regular car boot sales on a Sunday morning.";
													} else  {
                                                        // Only the heading and paragraph change here, just
                                                        // as for every other area; this branch does nothing
                                                        // else.
                                                        if (area== "Civic Offices") {
															target.labelText = "Civic Offices";
															target.contentText = "The Civic Offices form the administrative base of Greater Starley Borough Council and it is from these offices that the Starley Cross Community Safety Project operates with three part-time staff: a project leader, a project assistant and a clerical worker. Click on the Community Board located outside of the Civic Offices for information on community safety in Starley Cross, and local crime figures";
														} else  {
                                                            // Same typographic apostrophe rule as for the church
                                                            // name, here placed after the final s, so the
                                                            // object's name must match that character exactly.
                                                            if (area== "Former Working Mens’ Club") {
																target.labelText = "Former Working Mens’ Club";
																target.contentText = "This single storey brick building, first erected in the mid 1950s as a social centre for local men employed in Starley Cross industry, became redundant in the late 1970s with the demise of the industrial estate. Since then it has been unused, although there have been so far unsuccessful attempts to find funds to convert it into a community centre. In its current state the building attracts graffiti and vandalism and is therefore seen as an eyesore by residents in this part of Starley Cross.";
															} else  {
                                                                if (area== "Starley Cross Community Health Centre") {
																	target.labelText = "Starley Cross Community Health Centre";
																	target.contentText = "Housed in an attractively designed, modern building built in the late 1990s the Starley Cross Community Health Centre is the main general medical practice serving the local community. The Centre not only deals with patients in terms of diagnosis and treatment, but also works proactively with individuals, families and the wider community to strengthen their capacity in terms of education and advice to take more responsibility for health and wellbeing, especially within the more deprived areas of the neighbourhood.";
																} else  {
                                                                    // This name begins with the same street as the
                                                                    // earlier combined Haycock Road name. The two are
                                                                    // told apart only because matching compares whole
                                                                    // strings, never a prefix.
                                                                    if (area== "Haycock Road/Turner Row") {
																		target.labelText = "Haycock Road/Turner Row";
																		target.contentText = "Three bedroom semi-detached late Victorian two-storey town houses favoured by younger professional and middle management executives and older, retired people wishing to downsize from larger properties.";
																	} else  {
                                                                        if (area== "Brookes Close") {
																			target.labelText = "Brookes Close";
																			target.contentText = "Large semi-detached Victorian town houses comprising three main stories plus attic storey and cellar, Brookes Close forms an exclusive enclave south of Starley Cross centre occupied by high-ranking professional and business executives, many of whom commute to jobs in the city.";
																		} else  {
                                                                            if (area== "Starley Green") {
																				target.labelText = "Starley Green";
																				target.contentText = "A small open park, Starley Green forms a symbolic boundary between affluent and deprived parts of the neighbourhood. Once an enclosed ornamental garden for the enjoyment of affluent residents, the space was opened up when the cast iron railings enclosing the garden were requisitioned during the Second World War. Since then the garden has gone into decline and is now little more than a grassed area mainly used by dog walkers and children playing games. More recently youths from Manor Park have been gathering causing concern for some of the residents whose houses border the park.";
																			} else  {
                                                                                // Another combined name with a slash; the object
                                                                                // must be named with both streets exactly as
                                                                                // written, including the spaces.
                                                                                if (area== "Frykman Terrace/Kray Street") {
																					target.labelText = "Frykman Terrace/Kray Street";
																					target.contentText = "Forming the southern end of the Manor Estate, these streets are lined with original late Victorian terraced ‘two-up, two-down’ houses with rear alleyways. These houses escaped demolition in the early 1960s when the policy for re-development shifted to refurbishment enabling many of the residents, some of whom had lived there for three generations, to remain. In the refurbishment programme the properties were re-wired to modern standards and bathrooms were fitted at the rear to replace outside toilets. However, maintenance since then has been limited and the properties are generally in a poor state of repair. Frykman Terrace became home to a small group of Bangladeshi immigrants whose families first arrived in the United Kingdom from the Indian sub-continent in the 1970s gaining employment in low paid local factory jobs before eventually establishing their own restaurant and corner shop businesses. Now home to second and third generation members, these Asian families have become more accepted in the neighbourhood, although they tend to keep to themselves and are occasionally subjected to racist abuse from some inhabitants of the Manor Estate.";
																				} else  {
                                                                                    if (area== "The Spit and Sawdust Public House") {
																						target.labelText = "The Spit and Sawdust Public House";
																						target.contentText = "Originally a Victorian alehouse, the Spit and Sawdust pub is a free house renowned for its range of beers, but also notorious for its rough image through associations with drug dealing and violence amongst its patrons. With extended opening hours and cheap drinks, the pub particularly attracts young, unemployed men from the Manor Estate with little else to do with their time.";
																					} else  {
                                                                                        // The match is case-sensitive, so an object named
                                                                                        // "manor estate" or with an extra trailing space
                                                                                        // would leave the previous text on screen.
                                                                                        if (area== "Manor Estate") {
																							target.labelText = "Manor Estate";
																							target.contentText = "Part of a large-scale slum re-development project in the late 1950s, which incorporated a large area north of the Manor Road, this part of Manor estate formed the final phase of that programme built in 1962-3 before a change in policy towards the conservation of historic housing stock through refurbishment rather than replacement. The estate comprises 1500 properties mostly in system-built medium rise and maisonette blocks, which were built quickly and cheaply in order to provide better housing facilities in the post-war years and so have seen rapid deterioration over time. The condition of the housing together with its poor reputation locally and beyond has meant a steady decline in popularity amongst residents with the result that allocation of tenancies has been increasingly to homeless people evicted from other tenancies, and to immigrants. The population turnover is high at twenty per cent. These factors, coupled with the decline in employment in the area, have resulted in one of the highest incidences of deprivation in the wider conurbation.";
																						} else  {
                                                                                            // This is the last test, and there is no final else
                                                                                            // after it. Names outside the list therefore keep
                                                                                            // whatever text the last matched area set.
                                                                                            if (area== "Grove Road Social/Private Housing") {
																								target.labelText = "Grove Road Social/Private Housing";
																								target.contentText = "Forming a ribbon development along Grove Road, these post-War semi-detached two storey houses were originally owned and managed by the local council. The majority have now passed into private ownership of former tenants who exercised their right to buy under Conservative government policy in the 1990s and beyond. A small number of the properties are still occupied by tenants of the Starley Cross Housing Association, some of whom were original council tenants, whereas some properties have seen more frequent turnover of residents.";
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
